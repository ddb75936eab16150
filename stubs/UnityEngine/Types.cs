// Stand-in for Unity's plain types and services: vectors, rotation (kept as Euler angles, enough
// for the turns about one axis that the scripts make), colours, Time, Input, Application, Screen,
// PlayerPrefs (in memory), Debug (to the console), yield instructions and the scene components.
using System;
using System.Collections.Generic;
using System.Globalization;
using Stubs;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0}, {1})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		/// <summary>
		/// Exact per-component comparison; Unity's == also counts vectors within about 1e-5 of each
		/// other as equal.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 v && v == this; }
		public override int GetHashCode() { return HashCode.Combine(x, y, z); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z); }
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion(); } }
		/// <summary>
		/// Angles are kept as given: Euler(0, -90, 0).eulerAngles is (0, -90, 0) here, where Unity
		/// gives (0, 270, 0).
		/// </summary>
		public static Quaternion Euler(Vector3 e) { return new Quaternion { eulerAngles = e }; }
		/// <summary>
		/// Adding Euler angles matches Unity's product only for turns about one shared axis, e.g.
		/// 30° then 60° about y gives 90°.
		/// </summary>
		public static Quaternion operator *(Quaternion a, Quaternion b) { return Euler(a.eulerAngles + b.eulerAngles); }
		public override string ToString() { return eulerAngles.ToString(); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color blue { get { return new Color(0, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1); } }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
	}

	public enum RuntimePlatform { Android, IPhonePlayer, WindowsEditor }

	public static class Application
	{
		/// <summary>Android unless the host or a test says otherwise.</summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		public static string loadedLevelName { get { return Engine.SceneName; } }
		/// <summary>
		/// Only prints the address; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
		public static void Quit() { Debug.Log("Application.Quit"); Engine.QuitRequested = true; }
	}

	public enum ScreenOrientation { Portrait, LandscapeLeft, LandscapeRight }

	public static class Screen
	{
		/// <summary>What the phone shows: printed when it changes.</summary>
		public static ScreenOrientation orientation
		{
			get;
			set { if (value != field) { Debug.Log("Screen.orientation " + value); } field = value; }
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Held in memory only, so values are lost when the program ends; Unity saves them to disk.
		/// </summary>
		internal static readonly Dictionary<string, string> prefs = new Dictionary<string, string>();
		public static string GetString(string key) { return prefs.TryGetValue(key, out string v) ? v : string.Empty; }
		public static void SetString(string key, string value) { prefs[key] = value; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public sealed class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame { }

	[AttributeUsage(AttributeTargets.Field)]
	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip) { }
	}

	public class Camera : Behaviour { }

	public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

	public class Canvas : Behaviour
	{
		public RenderMode renderMode { get; set; } = RenderMode.WorldSpace;
	}

	public class Material
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material { get; set; } = new Material();
	}

	public class MeshRenderer : Renderer { }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Loads at the end of the frame, as Unity does.</summary>
		public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
	}
}
