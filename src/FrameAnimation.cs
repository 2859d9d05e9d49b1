using System;
using UnityEngine;

/// <summary>
/// Plays the intro once. frames needs at least six textures, because frame 5 is drawn directly.
/// </summary>
[Serializable]
public class FrameAnimation : MonoBehaviour
{
	public float native_width;

	public float native_height;

	public bool fix_height_width;

	public float height;

	public float width;

	public Texture2D[] frames;

	public float framesPerSecond;

	public float x;

	public float y;

	private bool stopped;

	public FrameAnimation()
	{
		native_width = 1280f;
		native_height = 800f;
		framesPerSecond = 10f;
	}

	public virtual void OnGUI()
	{
		float scaleX = Screen.width / native_width;
		float scaleY = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(scaleX, scaleY, 1f));
		// The index comes from Time.time, so it counts from game start. Once it reaches 5, stopped
		// latches and frame 5 stays at full 1280x800 size.
		int frameIndex = (int)(Time.time * framesPerSecond);
		frameIndex %= frames.Length;
		if (frameIndex >= 5)
		{
			stopped = true;
		}
		if (!stopped)
		{
			if (fix_height_width)
			{
				GUI.DrawTexture(new Rect(x, y, width, height), frames[frameIndex]);
			}
			else
			{
				GUI.DrawTexture(new Rect(x, y, 1280f, 800f), frames[frameIndex]);
			}
		}
		else
		{
			GUI.DrawTexture(new Rect(x, y, 1280f, 800f), frames[5]);
		}
	}
}
