/*
 * Two pick-up styles, where Replace, having implicit value 0, is the default.
 */
using UnityEngine;

[System.Serializable]
public enum PickUpStyle
{
	Replace,
	Add,
}
