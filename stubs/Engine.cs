// Stand-in for the Unity engine (namespace UnityEngine): the objects, components and frame loop that
// the scripts in src/ call, written from those calls (see shared/STANDIN.md). It renders nothing, plays
// no sound and simulates no physics. Engine holds the host's part: frames, clearing the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

public class Object {
	public string name;

	/// <summary>
	/// Only a null check in this stub; in Unity the conversion also gives false for a destroyed
	/// object.
	/// </summary>
	public static implicit operator bool (Object o) { return (object)o != null; }
}

public class GameObject : Object {
	internal static List<GameObject> all = new List<GameObject>();
	internal List<Component> components = new List<Component>();
	public string tag = "Untagged";
	public bool activeSelf { get; private set; } = true;
	public Transform transform { get; private set; }

	public GameObject (string name) {
		this.name = name;
		all.Add(this);
		transform = AddComponent<Transform>();
	}

	public bool activeInHierarchy {
		get { return activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy); }
	}

	public T AddComponent<T> () where T : Component, new() {
		T c = new T();
		c.gameObject = this;
		components.Add(c);
		if (c is MonoBehaviour mb) {
			// Unity calls Awake and OnEnable inside AddComponent on an active object; this stub
			// defers them to the next Engine.Frame, or to SetActive.
			Engine.pending.Add(mb);
		}
		return c;
	}

	public T GetComponent<T> () where T : Component {
		return components.OfType<T>().FirstOrDefault();
	}

	public GUIText guiText { get { return GetComponent<GUIText>(); } }
	public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

	/// <summary>
	/// Unity calls OnDisable when an object is deactivated; this stub calls nothing on
	/// deactivation.
	/// </summary>
	public void SetActive (bool value) {
		bool wasActive = activeInHierarchy;
		activeSelf = value;
		if (!wasActive && activeInHierarchy) {
			Engine.Enable(this);
		}
	}

	public void SendMessage (string methodName, object value = null) {
		object[] args = value == null ? new object[0] : new[] { value };
		bool received = false;
		foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList()) {
			received |= Engine.Call(mb, methodName, args);
		}
		if (!received) {
			Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public static GameObject Find (string name) {
		return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
	}

	public static GameObject FindGameObjectWithTag (string tag) {
		return all.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
	}
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform { get { return gameObject.transform; } }
	public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
	public GUIText guiText { get { return GetComponent<GUIText>(); } }
	public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
	public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

	public T GetComponent<T> () where T : Component {
		return gameObject.GetComponent<T>();
	}

	public void SendMessage (string methodName, object value = null) {
		gameObject.SendMessage(methodName, value);
	}
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	internal bool awoken, started;

	public void Invoke (string methodName, float time) {
		Engine.invokes.Add((this, methodName, Engine.clock + time));
	}

	public void CancelInvoke (string methodName) {
		Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);
	}
}

public class Transform : Component, IEnumerable {
	List<Transform> children = new List<Transform>();
	Transform parentT;
	/// <summary>
	/// A plain field in this stub: setting parent moves nothing and a child's position ignores its
	/// parents, unlike Unity's world-space position.
	/// </summary>
	public Vector3 position;
	public Quaternion rotation = Quaternion.identity;
	public Vector3 localScale = new Vector3(1, 1, 1);

	public Transform parent {
		get { return parentT; }
		set {
			parentT?.children.Remove(this);
			parentT = value;
			value?.children.Add(this);
		}
	}

	public int childCount { get { return children.Count; } }

	public IEnumerator GetEnumerator () {
		return children.ToList().GetEnumerator();
	}

	public void Rotate (Vector3 axis, float angle) {
		rotation = rotation * Quaternion.AngleAxis(angle, axis);
	}
}

/// <summary>
/// The host's part: runs frames, wakes components and runs Invokes by the rules of
/// shared/STANDIN.md, and drops a scene.
/// </summary>
public static class Engine {
	internal static List<MonoBehaviour> pending = new List<MonoBehaviour>();
	internal static List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
	internal static double clock;

	public static void Frame (float dt) {
		Time.deltaTime = dt * Time.timeScale;
		Time.timeSinceLevelLoad += Time.deltaTime;
		clock += Time.deltaTime;

		List<MonoBehaviour> waking = pending.ToList();
		pending.Clear();
		foreach (MonoBehaviour mb in waking.Where(m => m.gameObject.activeInHierarchy)) {
			Wake(mb);
		}

		List<MonoBehaviour> live = GameObject.all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		foreach (MonoBehaviour mb in live) {
			if (Runs(mb) && !mb.started) {
				mb.started = true;
				Call(mb, "Start");
			}
		}
		foreach (MonoBehaviour mb in live) {
			if (Runs(mb) && mb.started) {
				Call(mb, "Update");
			}
		}

		for (var due = Due(); due.Count > 0; due = Due()) {
			foreach (var i in due) {
				invokes.Remove(i);
				Call(i.target, i.method);
			}
		}
		Input.touches.Clear();
		Input.keysDown.Clear();
	}

	/// <summary>Drops the scene's objects and pending Invokes, as loading another scene does.</summary>
	public static void Clear () {
		GameObject.all.Clear();
		pending.Clear();
		invokes.Clear();
		Time.timeSinceLevelLoad = 0;
		Application.requestedLevel = null;
	}

	/// <summary>Clear, and all other engine state back as at launch (saved prefs, time, audio, log).</summary>
	public static void Reset () {
		Clear();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		AudioListener.pause = false;
		Debug.log.Clear();
		Screen.width = 800;
		Screen.height = 480;
		AdsManager.Instance = null;
	}

	static List<(MonoBehaviour target, string method, double due)> Due () {
		return invokes.Where(i => i.due <= clock + 1e-5).OrderBy(i => i.due).ToList();
	}

	static bool Runs (MonoBehaviour mb) {
		return mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy;
	}

	static void Wake (MonoBehaviour mb) {
		if (!mb.awoken) {
			mb.awoken = true;
			Call(mb, "Awake");
		}
		if (mb.enabled) {
			Call(mb, "OnEnable");
		}
	}

	internal static void Enable (GameObject go) {
		foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().Where(m => !pending.Contains(m)).ToList()) {
			Wake(mb);
		}
		foreach (Transform child in go.transform) {
			if (child.gameObject.activeSelf) {
				Enable(child.gameObject);
			}
		}
	}

	/// <summary>Calls the named method, private ones and those of base classes included.</summary>
	internal static bool Call (object target, string method, params object[] args) {
		for (Type t = target.GetType(); t != null; t = t.BaseType) {
			MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
			if (m != null) {
				try {
					m.Invoke(target, args);
				} catch (TargetInvocationException e) {
					ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
				return true;
			}
		}
		return false;
	}
}
}
