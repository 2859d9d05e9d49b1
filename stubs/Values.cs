// Stand-in for Unity's value types and small static classes (UnityEngine): only the members that
// the game's scripts and the start program call. Unity itself cannot be had here.
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		/// <summary>
		/// Exact comparison, unlike Unity, whose == treats nearly equal vectors as equal.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "{0:0.#} {1:0.#} {2:0.#}", x, y, z); }
	}

	public struct Quaternion
	{
		public Vector3 euler;
		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { euler = new Vector3(x, y, z) }; }
	}

	/// <summary>Only the scale of a TRS matrix is kept: GUI layout is scaled, never moved or turned.</summary>
	public struct Matrix4x4
	{
		public Vector3 scale;
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) { return new Matrix4x4 { scale = s }; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(float px, float py) { return px >= x && px < x + width && py >= y && py < y + height; }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "{0:0.#} {1:0.#} {2:0.#} {3:0.#}", x, y, width, height); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public enum KeyCode { Escape }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum EventType { MouseUp, MouseDrag, Repaint, Used }

	public class Event
	{
		public static Event current;
		public EventType type;
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed size, unlike Unity, where Screen reports the real display.
		/// </summary>
		public static int width = 1280;
		public static int height = 800;
	}

	public static class Input
	{
		public static Vector3 acceleration;
		internal static bool escape_up;
		/// <summary>
		/// The key argument is ignored and every key reads the one escape flag, unlike Unity, which
		/// reports the key asked for.
		/// </summary>
		public static bool GetKeyUp(KeyCode key) { return escape_up; }
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static int Min(int a, int b) { return a < b ? a : b; }
	}

	public static class Random
	{
		static System.Random rng = new System.Random();
		public static int Range(int min, int max) { return rng.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.Error.WriteLine(message); }
	}

	public static class Application
	{
		public static string loadedLevelName;
		/// <summary>
		/// Only records the name asked for, unlike Unity's LoadLevel, which loads the scene.
		/// </summary>
		public static void LoadLevel(string name) { Engine.level_asked = name; }
		public static void Quit() { Engine.quit = true; }
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class GUIStyle
	{
		public string name;
	}

	public class AudioClip : Object { }

	public class Material : Object
	{
		public Color color;
	}

	/// <summary>Makes the stand-in class whose full name is the Java class name, and calls its methods by name.</summary>
	public class AndroidJavaObject
	{
		object target;

		public AndroidJavaObject(string className, params object[] args)
		{
			foreach (var assembly in System.AppDomain.CurrentDomain.GetAssemblies())
				if (assembly.GetType(className) != null)
					target = System.Activator.CreateInstance(assembly.GetType(className), args);
		}

		public void Call(string method, params object[] args) { Call<object>(method, args); }

		public T Call<T>(string method, params object[] args) { return (T)target.GetType().GetMethod(method).Invoke(target, args); }
	}
}
