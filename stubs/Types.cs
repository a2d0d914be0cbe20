// Stand-in for the rest of the Unity engine API that src/ calls (namespace UnityEngine and
// UnityEngine.UI): GUI elements, audio, physics flags, prefs, time, input, screen and value types.
// No renderer, sound device or physics: GUI elements only keep their values and the rect the scene
// lays them out at, Play plays nothing, and a trigger contact is the host's SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine {

public class GUIElement : Behaviour {
	/// <summary>Where the scene lays the element out, in pixels (no renderer measures it here).</summary>
	public Rect screenRect;

	public Rect GetScreenRect () {
		return screenRect;
	}
}

public class GUIText : GUIElement {
	public string text;
	public int fontSize;
	public Color color = Color.black;
}

public class GUITexture : GUIElement {
	public Texture texture;
}

public class Texture : Object {
	public int width, height;
}

public class Texture2D : Texture {
	public Texture2D (int width, int height) {
		this.width = width;
		this.height = height;
	}
}

public class AudioClip : Object {
	public float length;
}

public class AudioSource : Behaviour {
	public AudioClip clip;
	public bool playOnAwake = true;

	public void Play () {
	}
}

public class AudioListener : Behaviour {
	public static bool pause;
}

public class Collider : Behaviour {
}

public class MeshRenderer : Behaviour {
}

public class Rigidbody : Component {
	public bool isKinematic;
}

public static class Resources {
	/// <summary>The game's sounds are missing art: nothing is found.</summary>
	public static Object Load (string path) {
		return null;
	}
}

public static class PlayerPrefs {
	static Dictionary<string, object> prefs = new Dictionary<string, object>();

	public static bool HasKey (string key) { return prefs.ContainsKey(key); }
	public static int GetInt (string key) { return prefs.TryGetValue(key, out object v) && v is int i ? i : 0; }
	public static void SetInt (string key, int value) { prefs[key] = value; }
	public static string GetString (string key) { return prefs.TryGetValue(key, out object v) && v is string s ? s : ""; }
	public static void SetString (string key, string value) { prefs[key] = value; }
	public static void DeleteAll () { prefs.Clear(); }
}

public static class Application {
	/// <summary>The scene last asked for; loading it is the host's part.</summary>
	public static string requestedLevel;

	public static void LoadLevel (string name) {
		Debug.Log("LoadLevel " + name);
		requestedLevel = name;
	}

	public static void OpenURL (string url) {
		Debug.Log("OpenURL " + url);
	}
}

public static class Debug {
	public static List<string> log = new List<string>();

	public static void Log (object message) { log.Add(message.ToString()); }
	public static void LogWarning (object message) { log.Add("warning: " + message); }
	public static void LogError (object message) { log.Add("error: " + message); }
}

public static class Time {
	public static float deltaTime;
	public static float timeScale = 1;
	public static float timeSinceLevelLoad;
}

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

public enum KeyCode { Escape }

public struct Touch {
	public TouchPhase phase;
	public Vector2 position;
}

/// <summary>The frame's touches and keys gone down, set by the host and cleared after the frame.</summary>
public static class Input {
	public static List<Touch> touches = new List<Touch>();
	public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

	public static int touchCount { get { return touches.Count; } }
	public static Touch GetTouch (int index) { return touches[index]; }
	public static bool GetKeyDown (KeyCode key) { return keysDown.Contains(key); }
}

public static class Screen {
	public static int width = 800;
	public static int height = 480;
}

public static class Mathf {
	public static int RoundToInt (float f) { return (int)Math.Round(f); }
}

public struct Vector2 {
	public float x, y;
	public Vector2 (float x, float y) { this.x = x; this.y = y; }
}

public struct Vector3 {
	public float x, y, z;
	public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 up { get { return new Vector3(0, 1, 0); } }
}

public struct Quaternion {
	public float x, y, z, w;
	public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

	public static Quaternion AngleAxis (float angle, Vector3 axis) {
		double half = angle * Math.PI / 360;
		float s = (float)(Math.Sin(half) / Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z));
		return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
	}

	public static Quaternion operator * (Quaternion a, Quaternion b) {
		return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}
}

public struct Color {
	public float r, g, b, a;
	public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static Color black { get { return new Color(0, 0, 0); } }
}

public struct Rect {
	public float x, y, width, height;
	public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

	public bool Contains (Vector2 point) {
		return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}
}
}

namespace UnityEngine.UI {

public class Text : Behaviour {
	public string text;
}
}
