/*
 * When an object whose name contains ExampleCharacter enters, moves road_patch2 to 800 units past
 * this trigger's parent in z.
 */
using UnityEngine;
[System.Serializable]
public class road_patch_1 : MonoBehaviour {
	public GameObject road_patch2;

    public void OnTriggerEnter(Collider other) {
	if(other.collider.gameObject.name.Contains("ExampleCharacter")){
		Vector3 v2=road_patch2.transform.position;
		v2.z=transform.parent.gameObject.transform.position.z+800;
		road_patch2.transform.position=v2;
	}
	}
}
