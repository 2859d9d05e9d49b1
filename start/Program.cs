using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The start: does the engine's part of loading scenes. It builds the scene named (main_menu when
/// none is), draws one frame, then runs typed commands from standard input in place of the touch
/// screen, the tilt sensor and the back key, printing after each what the last frame drew and the
/// sounds and ads since the command before.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Console.Write(Open(args.Length > 0 ? args[0] : "main_menu"));
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Console.Write(Run(line));
	}

	/// <summary>A new session in the scene named, with its first frame drawn.</summary>
	public static string Open(string scene)
	{
		Engine.Reset();
		Scenes.Register();
		Engine.Load(scene);
		Engine.Frame();
		return Report();
	}

	public static string Run(string command)
	{
		string[] word = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		Func<int, float> number = i => float.Parse(word[i], CultureInfo.InvariantCulture);
		switch (word.Length > 0 ? word[0] : "")
		{
			case "frames":
				for (int i = 0; i < number(1); i++)
					Engine.Frame();
				break;
			case "tap":
				Engine.Frame(EventType.MouseUp, number(1), number(2));
				break;
			case "hold":
				for (int i = 0; i < number(3); i++)
					Engine.Frame(EventType.MouseDrag, number(1), number(2));
				break;
			case "tilt":
				Input.acceleration = new Vector3(number(1), 0, 0);
				break;
			case "back":
				Engine.Frame(escape: true);
				break;
			case "look":
				return string.Concat(Engine.objects.Where(o => o.activeInHierarchy && o.GetComponent<Collider>())
					.Select(o => o.name + " " + o.transform.position + "\n")) + Report();
			default:
				return "commands: frames N, tap X Y, hold X Y N, tilt X, back, look\n";
		}
		return Report();
	}

	/// <summary>The scene's name, what the last frame drew, the sounds and ads since the last report, and the looped sounds playing.</summary>
	static string Report()
	{
		var text = new StringBuilder("scene " + Application.loadedLevelName + "\n");
		foreach (string drawn in Engine.drawn)
			text.Append("  " + drawn + "\n");
		foreach (string sound in Engine.sounds)
			text.Append("sound: " + sound + "\n");
		foreach (string ad in Engine.ads)
			text.Append("ad: " + ad + "\n");
		foreach (AudioSource a in Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<AudioSource>()))
			if (a && a.isPlaying && a.loop && !a.mute)
				text.Append("playing: " + a.clip.name + " volume " + a.volume.ToString("0.##", CultureInfo.InvariantCulture) + "\n");
		Engine.sounds.Clear();
		Engine.ads.Clear();
		return text.ToString();
	}
}
