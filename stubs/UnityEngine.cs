/*
 * Stand-in for the Unity engine (UnityEngine): objects, components, the frame loop that calls the
 * scripts' Awake, OnEnable, Start, Update, OnDisable and OnDestroy by name, coroutines, time,
 * input, player prefs, resources, audio, animator and math types. Only what the game's scripts
 * call. Engine.Step runs one frame, as the host would.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool(Object o)
		{
			return o != null && !o.destroyed;
		}

		public static T FindObjectOfType<T>(bool includeInactive = false) where T : Object
		{
			return FindObjectsOfType<T>(includeInactive).FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object
		{
			return Engine.Objects.Where(go => includeInactive || go.activeInHierarchy)
				.SelectMany(go => go.components).OfType<T>().ToArray();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.persistent = true;
		}

		public static void Destroy(Object target)
		{
			GameObject go = target as GameObject;
			if (go != null)
			{
				// Destruction happens at once here, including OnDisable and OnDestroy, whereas
				// Unity defers destroying an object to the end of the current frame.
				go.SetActive(false);
				foreach (Transform t in go.transform.Descendants())
				{
					Engine.Objects.Remove(t.gameObject);
					t.gameObject.destroyed = true;
					foreach (Component c in t.gameObject.components)
					{
						c.destroyed = true;
						if (c is MonoBehaviour)
							((MonoBehaviour)c).Call("OnDestroy");
					}
				}
			}
			// A component destroyed on its own is only marked here and stays in its object's list,
			// with no OnDisable or OnDestroy, unlike Unity, which removes it and calls both.
			target.destroyed = true;
		}

		public override string ToString()
		{
			// Only the name is returned, unlike Unity, which adds the type in parentheses.
			return name;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool persistent;
		bool active = true;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			// Every object gets a RectTransform here, unlike Unity, where only UI objects have
			// one.
			transform = new RectTransform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.Objects.Add(this);
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null && activeInHierarchy)
				behaviour.Enable();
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			List<GameObject> tree = transform.Descendants().Select(t => t.gameObject).ToList();
			List<bool> before = tree.Select(go => go.activeInHierarchy).ToList();
			active = value;
			for (int i = 0; i < tree.Count; i++)
			{
				if (before[i] == tree[i].activeInHierarchy)
					continue;
				foreach (MonoBehaviour b in tree[i].components.OfType<MonoBehaviour>().ToList())
				{
					if (value)
						b.Enable();
					else
						b.Disable();
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component, IEnumerable
	{
		readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		public Quaternion rotation = Quaternion.identity;
		public int childCount { get { return children.Count; } }

		/// <summary>
		/// Moving an object under a parent that is active differently calls no OnEnable or
		/// OnDisable here, unlike Unity.
		/// </summary>
		public void SetParent(Transform newParent)
		{
			if (parent != null)
				parent.children.Remove(this);
			parent = newParent;
			if (parent != null)
				parent.children.Add(this);
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public IEnumerator GetEnumerator()
		{
			return children.GetEnumerator();
		}

		internal IEnumerable<Transform> Descendants()
		{
			yield return this;
			foreach (Transform child in children)
				foreach (Transform t in child.Descendants())
					yield return t;
		}
	}

	public class RectTransform : Transform { }

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field in this stub: clearing it neither calls OnDisable nor stops Update, unlike
		/// Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
	}

	public class MonoBehaviour : Behaviour
	{
		bool awoken, enabledCalled;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { routine = routine, owner = this };
			// Each yield waits one Step whatever value it yields, so waits such as WaitForSeconds
			// are not honoured, unlike Unity.
			if (routine.MoveNext())
				Engine.Coroutines.Add(c);
			return c;
		}

		public void StopAllCoroutines()
		{
			Engine.Coroutines.RemoveAll(c => c.owner == this);
		}

		internal void Enable()
		{
			if (!awoken)
			{
				awoken = true;
				Call("Awake");
			}
			enabledCalled = true;
			Call("OnEnable");
		}

		internal void Disable()
		{
			if (enabledCalled)
			{
				enabledCalled = false;
				Call("OnDisable");
			}
			StopAllCoroutines();
		}

		// Finds the script's message method by name, private or not, as Unity does.
		internal void Call(string method)
		{
			for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null)
				{
					m.Invoke(this, null);
					return;
				}
			}
		}
	}

	public class ScriptableObject : Object { }

	/// <summary>
	/// The host's frame loop. Step runs one frame: time advances, a pending scene switches in,
	/// new components start, active ones update, coroutines advance and the frame's keys clear.
	/// </summary>
	public static class Engine
	{
		public static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
		internal static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();

		public static void Press(KeyCode key)
		{
			Keys.Add(key);
		}

		public static void Step(float seconds = 1 / 60f)
		{
			Time.frameCount++;
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			SceneManagement.SceneManager.SwitchIfAllowed();
			List<MonoBehaviour> active = Objects.Where(go => go.activeInHierarchy)
				.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in active.Where(b => !b.started).ToList())
			{
				b.started = true;
				b.Call("Start");
			}
			foreach (MonoBehaviour b in active.Where(b => b.gameObject.activeInHierarchy && !b.destroyed))
				b.Call("Update");
			foreach (Coroutine c in Coroutines.ToList())
			{
				if (Coroutines.Contains(c) && !c.routine.MoveNext())
					Coroutines.Remove(c);
			}
			Keys.Clear();
		}

		public static void Steps(int frames, float seconds = 1 / 60f)
		{
			for (int i = 0; i < frames; i++)
				Step(seconds);
		}

		/// <summary>Empties the scene and the engine's state, as a fresh start of the host.</summary>
		public static void Reset()
		{
			Objects.Clear();
			Coroutines.Clear();
			Keys.Clear();
			Time.timeScale = 1;
			Time.time = 0;
			PlayerPrefs.DeleteAll();
			SceneManagement.SceneManager.Reset();
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float unscaledDeltaTime;
		public static float timeScale = 1;
		public static float time;
		public static int frameCount;
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.Keys.Contains(key);
		}
	}

	/// <summary>
	/// Only these keys exist, numbered from 0, unlike Unity's key codes.
	/// </summary>
	public enum KeyCode { Escape, Return, Space, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
		public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
		public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>Between 0 and 1, both included.</summary>
		public static float value { get { return random.Next(0, 1000001) / 1000000f; } }

		/// <summary>From min included to max excluded.</summary>
		public static int Range(int min, int max)
		{
			return max <= min ? min : random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values are held only in memory and only as ints, so they are lost when the process ends,
		/// unlike Unity, which saves them to disk.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { ints[key] = value; }
		public static bool HasKey(string key) { return ints.ContainsKey(key); }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Application
	{
		/// <summary>
		/// The address is printed rather than opened.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }
	}

	public static class SystemInfo
	{
		/// <summary>
		/// Always false here, whatever the device.
		/// </summary>
		public static bool supportsGyroscope { get { return false; } }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }

	/// <summary>Loads a blank placeholder asset named by its path; no art ships with the scripts.</summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object, new()
		{
			// Never null here, unlike Unity, which gives null for a path with no asset.
			return new T { name = path };
		}

		public static void UnloadAsset(Object asset) { asset.destroyed = true; }
		public static void UnloadUnusedAssets() { }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Nothing is heard and isPlaying stays true until Stop, unlike Unity, where it turns false
		/// when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name)
		{
			float value;
			return floats.TryGetValue(name, out value) ? value : 0;
		}
	}

	public class AsyncOperation
	{
		public bool allowSceneActivation = true;
		public bool isDone { get; internal set; }
		internal string scene;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color clear { get { return new Color(0, 0, 0, 0); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }

		public static Color Lerp(Color from, Color to, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		}

		/// <summary>
		/// Channels are compared exactly here, unlike Unity, which allows a tiny tolerance.
		/// </summary>
		public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
		public static bool operator !=(Color x, Color y) { return !(x == y); }
		public override bool Equals(object o) { return o is Color && this == (Color)o; }
		public override int GetHashCode() { return (r, g, b, a).GetHashCode(); }
		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion
	{
		Vector3 euler;
		public static Quaternion identity { get { return new Quaternion(); } }
		public Vector3 eulerAngles { get { return euler; } }

		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion { euler = new Vector3(Mathf.Repeat(x, 360), Mathf.Repeat(y, 360), Mathf.Repeat(z, 360)) };
		}
	}

	public static class Mathf
	{
		public static float Log(float f, float p) { return (float)Math.Log(f, p); }
		public static int Max(int a, int b) { return Math.Max(a, b); }
		public static int Min(int a, int b) { return Math.Min(a, b); }
		public static float Clamp01(float v) { return Math.Max(0, Math.Min(1, v)); }
		public static float Repeat(float t, float length) { return t - (float)Math.Floor(t / length) * length; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		static Scene active;
		static AsyncOperation pending;

		public static Scene GetActiveScene() { return active; }

		/// <summary>
		/// Starts loading a scene; it switches in at a frame's start once allowSceneActivation is
		/// true, replacing every object not kept by DontDestroyOnLoad.
		/// </summary>
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			pending = new AsyncOperation { scene = sceneName };
			return pending;
		}

		internal static void SwitchIfAllowed()
		{
			if (pending == null || !pending.allowSceneActivation)
				return;
			foreach (GameObject go in Engine.Objects.Where(go => !go.persistent && go.transform.parent == null).ToList())
				Object.Destroy(go);
			Engine.Objects.RemoveAll(go => go.destroyed);
			// The new scene brings no objects of its own, unlike Unity, which loads the scene's
			// contents.
			active.name = pending.scene;
			pending.isDone = true;
			pending = null;
		}

		internal static void Reset()
		{
			active.name = "";
			pending = null;
		}
	}
}
