using UnityEngine;
[System.Serializable]
public class road_patch_1 : MonoBehaviour {
	public GameObject road_patch2;

    /// <summary>
    /// When the player enters, the other patch jumps 800 units past this patch's parent, so the two
    /// alternate ahead.
    /// </summary>
    public void OnTriggerEnter(Collider other) {
	if(other.collider.gameObject.name.Contains("ExampleCharacter")){
		float z2=transform.parent.gameObject.transform.position.z+800;
		Vector3 v2=road_patch2.transform.position;
		v2.z=z2;
		road_patch2.transform.position=v2;
	}
	}
}
