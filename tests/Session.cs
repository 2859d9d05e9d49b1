using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A session of the start program, as a user drives it, with PlayerPrefs in a file of its own.</summary>
public abstract class Session
{
	protected string shown;

	protected Session() { System.Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.GetTempFileName()); }

	protected string open(string scene) { return shown = Program.Open(scene); }

	protected string run(string command) { return shown = Program.Run(command); }

	protected static GameObject player { get { return GameObject.Find("ExampleCharacter"); } }

	protected static game_controller game { get { return GameObject.FindWithTag("game_controller").GetComponent<game_controller>(); } }

	/// <summary>The play scene, its tilt help already seen.</summary>
	protected void play()
	{
		PlayerPrefs.SetInt("fplay", 5);
		open("play");
	}

	/// <summary>A zombie x across and dz ahead of the player, which starts in the next frame.</summary>
	protected static GameObject zombie(float x, float dz)
	{
		return (GameObject)Object.Instantiate(game.z1, new Vector3(x, -10, player.transform.position.z + dz), Quaternion.identity);
	}

	/// <summary>The clones of the prefabs whose names start so.</summary>
	protected static GameObject[] clones(string name) { return Engine.objects.Where(o => o.name.StartsWith(name) && o.name.EndsWith("(Clone)")).ToArray(); }

	/// <summary>Frames in which the zombies that the game makes are cleared, so that none ends the run.</summary>
	protected void safely(int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			foreach (GameObject z in clones("Zombie"))
				Object.Destroy(z);
			run("frames 1");
		}
	}
}
