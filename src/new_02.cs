/*
 * Gives the rigidbody a velocity of 10 along z once, at Start.
 */
using UnityEngine;
[System.Serializable]
public class new_02 : MonoBehaviour {
   
    public void Start () {
			rigidbody.velocity=new Vector3(0,0,10);
	}
}
