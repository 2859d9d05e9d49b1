/*
 * Three serializable stances with implicit values 0 to 2, where Stand is the default.
 */
using UnityEngine;

[System.Serializable]
public enum Action
{
	Stand,
	Crouch,
	Prone,
}
