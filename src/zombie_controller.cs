/*
 * Moves the zombie 0.2 units per frame along negative z, attacks when the player is close in
 * front, and destroys it once the player has passed. hit_fire adds bonus and kills to
 * game_controller. Touching the player while not dying sends game_over_function to the object
 * tagged game_controller.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class zombie_controller : MonoBehaviour
{
		public GameObject player;
		private Animator anim;	
		private int hit_count;

		public AudioClip see;
		public AudioClip attack;
		public AudioClip hurt;
		private bool see_bool;
		private bool dead;

		public void Start ()
		{
				player = GameObject.Find ("ExampleCharacter");
				anim = (Animator)gameObject.GetComponent ("Animator");
		}

		public void Update ()
		{
				// Any time scale other than 1 skips the whole frame, so zombies freeze while time
				// is paused or slowed.
				if (Time.timeScale != 1)
						return;

				if (player.transform.position.z <= transform.position.z) {
						if (transform.position.z < player.transform.position.z + 20) {
								// Within 20 units ahead and under 2 units sideways the zombie
								// stops and attacks. For example, 15 ahead and 1.5 off in x
								// attacks, while 25 ahead keeps walking.
								if (transform.position.x > player.transform.position.x - 2 && transform.position.x < player.transform.position.x + 2) {
										anim.SetBool ("attack", true);
										see_bool = true;
										return;
								}
						}
						transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z - 0.2f);
				} else
						Destroy (gameObject);
		}

		/// <summary>
		/// The first hit gives 10 bonus and plays the hit animation; the second gives 30 and a
		/// kill. dead stops later hits from scoring.
		/// </summary>
		public IEnumerator hit_fire ()
		{
				hit_count++;
	
				if (PlayerPrefs.GetInt ("sound") == 0)
						audio.PlayOneShot (hurt);

				// A third or later hit finds dead already set and falls to the else branch, which
				// replays the hit animation with no bonus.
				if (hit_count > 1 && !dead) {
						anim.SetBool ("death", true);

						game_controller.bonus += 30;
						game_controller.kills++;
						dead = true;
				} else {
						if (!dead)
								game_controller.bonus += 10;
		
						anim.SetBool ("hit", true);
						yield return new WaitForSeconds (0.2f);
						anim.SetBool ("hit", false);
		
						if (PlayerPrefs.GetInt ("sound") == 0)
								audio.PlayOneShot (attack);
				}
		}

		public void OnTriggerEnter (Collider other)
		{
				if (other.collider.gameObject.name.Equals ("ExampleCharacter") && !anim.GetBool ("death")) {
						GameObject.FindGameObjectWithTag ("game_controller").SendMessage ("game_over_function");
				}
		}
}
