using UnityEngine;
/// <summary>
/// Has only empty Start and Update methods.
/// </summary>
[System.Serializable]
public class sc : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	}

	// Update is called once per frame
	public void Update () {
	
	}
}
