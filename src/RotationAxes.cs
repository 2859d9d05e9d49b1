/*
 * Mouse rotation axis choices with explicit values, where MouseXAndY, as 0, is the default.
 */
using UnityEngine;

[System.Serializable]
public enum RotationAxes
{
	MouseXAndY = 0,
	MouseX = 1,
	MouseY = 2,
}
