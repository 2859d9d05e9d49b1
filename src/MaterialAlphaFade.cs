/*
 * Fades a material in by 0.02 alpha per frame while game_controller.isgo is set, hiding the first
 * child; otherwise keeps it fully transparent.
 */
using System;
using UnityEngine;

[Serializable]
public class MaterialAlphaFade : MonoBehaviour
{
	public Material mat;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (game_controller.isgo)
		{
			gameObject.transform.GetChild(0).gameObject.SetActive(false);
			Color color = mat.color;
			color.a += 0.02f;
			mat.color = color;
		}
		else
		{
			Color hiddenColor = mat.color;
			hiddenColor.a = 0f;
			mat.color = hiddenColor;
		}
	}
}
