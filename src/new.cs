/*
 * Forces the rigidbody's velocity to 10 along z on every frame.
 */
using UnityEngine;
[System.Serializable]
public class @new : MonoBehaviour {
    public void Update () {
			rigidbody.velocity=new Vector3(0,0,10);
	}
}
