/*
 * Recycles two scene segments. When ExampleCharacter enters a trigger named scene1_end or
 * scene2_end, that segment moves 2000 units forward in z, and t1 or t2 is picked at random to be
 * the active terrain.
 */
using UnityEngine;
 
[System.Serializable]
public class scene_manager : MonoBehaviour
{
		public GameObject scene_1;
		public GameObject scene_2;
		
		private int rand_terrain;
		
		public GameObject t1;
		public GameObject t2;

		public void Start ()
		{
				rand ();
		}

		public void rand ()
		{
			
				// The int overload excludes the max, so the result is only 0 or 1 and one branch
				// always runs.
				rand_terrain = Random.Range (0, 2);

				if (rand_terrain == 0) {
						t1.SetActive (true);
						t2.SetActive (false);
				} else if (rand_terrain == 1) {
						t1.SetActive (false);
						t2.SetActive (true);
				}
			
		}

		public void Update ()
		{
		}
		
		public void OnTriggerEnter (Collider other)
		{
				// This check needs the exact name, unlike the Contains checks in the road scripts.
				if (other.collider.gameObject.name.Equals ("ExampleCharacter")) {
						if (gameObject.name.Equals ("scene1_end")) {
								Debug.Log ("scene 1 ended");
								Vector3 v = scene_1.transform.position;
								v.z += 2000;
								scene_1.transform.position = v;
								rand ();
						} else if (gameObject.name.Equals ("scene2_end")) {
								Debug.Log ("scene 2 ended");
								Vector3 v = scene_2.transform.position;
								v.z += 2000;
								scene_2.transform.position = v;
								rand ();
						}
				}
		}
}
