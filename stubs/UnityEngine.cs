// Stand-in for the Unity engine (UnityEngine): its object model, maths and the small services that
// the game's scripts call. A destroyed object equals null, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || !a && !b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		/// <summary>
		/// Takes effect at once, unlike Unity's Destroy, which waits until the end of the current
		/// frame.
		/// </summary>
		public static void Destroy(Object o) { if (o) o.OnDestroy(); }
		internal virtual void OnDestroy() { destroyed = true; }
		public static void DontDestroyOnLoad(Object o) { }
		/// <summary>
		/// Rebuilds the object from the prefab's text lines rather than copying the object's
		/// current state, as Unity does.
		/// </summary>
		public static GameObject Instantiate(GameObject original) { return Resources.Build(original.source, true); }
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal string[] source;
		private bool live, active = true;
		public Transform transform;

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool live)
		{
			this.name = name;
			this.live = live;
			transform = AddComponent<Transform>();
			if (live) scene.Add(this);
		}

		internal void Live()
		{
			live = true;
			scene.Add(this);
			foreach (Component c in components.ToArray()) Player.Call(c, "Awake");
		}

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only sets the flag; Unity also sends OnEnable or OnDisable.
		/// </summary>
		public void SetActive(bool value) { active = value; }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		internal Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (live) Player.Call(c, "Awake");
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		/// <summary>
		/// Matches the whole name only, without the '/' path lookup that Unity's Find has.
		/// </summary>
		public static GameObject Find(string name) { return scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		/// <summary>
		/// A component without the method is skipped silently; Unity by default logs an error when
		/// nothing receives the message.
		/// </summary>
		public void SendMessage(string method, object value) { foreach (Component c in components.ToArray()) Player.Call(c, method, value); }

		internal override void OnDestroy()
		{
			base.OnDestroy();
			scene.Remove(this);
			// Scripts' own OnDestroy methods are never called, unlike in Unity.
			foreach (Component c in components) c.destroyed = true;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.OnDestroy();
			transform.SetParent(null);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.components.OfType<T>().ToArray(); }

		public T[] GetComponentsInChildren<T>()
		{
			return Transform.All(transform).Where(t => t.gameObject.activeInHierarchy).SelectMany(t => t.GetComponents<T>()).ToArray();
		}

		internal override void OnDestroy()
		{
			base.OnDestroy();
			gameObject.components.Remove(this);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	public class Transform : Component, IEnumerable
	{
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;
		public Vector3 localPosition, localScale = Vector3.one;
		public Quaternion localRotation;

		public Transform parent { get { return parentTransform; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
		internal static IEnumerable<Transform> All(Transform t) { return new[] { t }.Concat(t.children.SelectMany(All)); }

		public Vector3 position
		{
			// Parent scale and rotation are ignored, unlike Unity's world position.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public void SetParent(Transform newParent)
		{
			Vector3 world = position;
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
			position = world;
		}

		public void Translate(float x, float y, float z) { position += new Vector3(x, y, z); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 one = new Vector3(1, 1, 1);
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float k) { return new Vector3(a.x * k, a.y * k, a.z * k); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Quaternion
	{
		internal Vector3 euler;
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { euler = new Vector3(x, y, z) }; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color operator +(Color x, Color y) { return new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a); }
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }

		public bool Contains(Vector3 p)
		{
			return Math.Abs(p.x - center.x) <= size.x / 2 && Math.Abs(p.y - center.y) <= size.y / 2 && Math.Abs(p.z - center.z) <= size.z / 2;
		}
	}

	public static class Mathf
	{
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float MoveTowards(float current, float target, float maxDelta) { return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta; }
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class Sprite : Object { }
	public class TextAsset : Object { public string text; }
	public class AudioClip : Object { }
	public class Canvas : Component { }

	public class SpriteRenderer : Component
	{
		public Color color = new Color(1, 1, 1);
		public Sprite sprite;

		// The blank sprite is 100x100 units, times the object's scale and its parents'.
		public Bounds bounds
		{
			get
			{
				Vector3 scale = transform.localScale;
				for (Transform t = transform.parent; t != null; t = t.parent) scale = new Vector3(scale.x * t.localScale.x, scale.y * t.localScale.y);
				return new Bounds(transform.position, new Vector3(scale.x * 100, scale.y * 100));
			}
		}
	}

	public class AudioSource : Component
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { Console.WriteLine("sound: " + clip.name); }
	}

	public class Camera : Component
	{
		public static Camera main = new Camera();
		// The screen is 640x1136 pixels from its bottom left; the camera shows the world around 0,0.
		public Vector3 ScreenToWorldPoint(Vector3 p) { return new Vector3(p.x - 320, p.y - 568, p.z); }
	}

	public enum RuntimePlatform { Android }
	public enum KeyCode { Escape }

	public static class Application
	{
		/// <summary>
		/// Always Android, unlike Unity, which reports the platform it actually runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
	}

	public static class Social
	{
		public static void ShowLeaderboardUI() { Console.WriteLine("leaderboards shown"); }
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at one sixtieth of a second, unlike Unity, where it is each frame's measured time.
		/// </summary>
		public static float deltaTime = 1 / 60f;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool tapped, back;
		/// <summary>
		/// Both ignore their argument: any button or key reads the same flag.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return tapped; }
		public static bool GetKeyDown(KeyCode key) { return back; }
	}

	public static class PlayerPrefs
	{
		private const string FILE = "PlayerPrefs.txt";
		private static Dictionary<string, int> values;

		private static Dictionary<string, int> Values
		{
			get { return values ??= File.Exists(FILE) ? File.ReadAllLines(FILE).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>(); }
		}

		public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out int value) ? value : defaultValue; }
		/// <summary>
		/// Writes the file on every set, whereas Unity writes to disk on Save or on quit.
		/// </summary>
		public static void SetInt(string key, int value) { Values[key] = value; Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }
		public static void Save() { File.WriteAllLines(FILE, Values.Select(p => p.Key + "=" + p.Value)); }
	}

	public class RuntimeInitializeOnLoadMethodAttribute : Attribute { }
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
		public Color color = new Color(1, 1, 1);
		public float preferredWidth { get { return text.Length * 20; } }
	}
}
