/*
 * Launches the car along negative z at 50 units a second and destroys it after 11 seconds. Each
 * frame it fades the car's sound by its z distance from the player, muting it when the car is
 * stopped or game_controller.isgo is set. It stops when it touches an object whose name contains
 * Zombie.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Car_Hit : MonoBehaviour {
	private GameObject player;

    public IEnumerator Start ()
		{
		player = GameObject.FindGameObjectWithTag ("Player");
		rigidbody.velocity=new Vector3(0,0,-50);
		yield return new WaitForSeconds(11);
		
       Destroy(gameObject);
}
    public void Update ()
		{
		Debug.Log(player.transform.position.z - gameObject.transform.position.z);
		if (PlayerPrefs.GetInt ("sound") == 0) {
				if (rigidbody.velocity == Vector3.zero || game_controller.isgo)
						audio.mute = true;
				else {
						audio.mute = false;
						// Volume falls linearly with the z gap: a gap of 0 gives 0.5, 100 gives
						// 0.25 and 200 gives 0.
						audio.volume = (1 - (player.transform.position.z - gameObject.transform.position.z) / 200) / 2;
				}
		} else
				audio.mute = true;
	}
    public void OnTriggerEnter(Collider other) {
	if(other.collider.gameObject.name.Contains("Zombie"))
		rigidbody.velocity=Vector3.zero;
}
}
