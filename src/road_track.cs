/*
 * When an object whose name contains ExampleCharacter enters, spawns a copy of road_1 at x 110, y
 * -10, 800 units past this trigger's parent; road holds only the newest copy.
 */
using UnityEngine;
[System.Serializable]
public class road_track : MonoBehaviour {
	public GameObject road_1;
	
	public GameObject road;
	
 
    public void OnTriggerEnter(Collider other) {
	if(other.collider.gameObject.name.Contains("ExampleCharacter")){
		road=(GameObject)Instantiate(road_1,new Vector3(110,-10,transform.parent.gameObject.transform.position.z+800),Quaternion.identity);
	}
	}
}
