/*
 * Moves this object 0.4 units along z per frame, so its speed depends on the frame rate.
 */
using UnityEngine;
[System.Serializable]
public class road : MonoBehaviour {
    public void Update () {
			transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z+0.4f);	
	}
}
