// Stand-in for the Unity player: runs the game's start, then the typed commands one a line, at 60
// frames a second; also Unity's Resources, read from the text prefabs in Resources/, and its Android
// JNI calls, which go to the C# class of the same full name in stubs/ (the Java side's stand-in).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DG.Tweening;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Player
	{
		private static readonly List<Action> later = new List<Action>();

		public static void Main()
		{
			Start();
			string line;
			while ((line = Console.ReadLine()) != null) Run(line);
		}

		public static void Start()
		{
			foreach (GameObject g in GameObject.scene.ToArray()) Object.Destroy(g);
			later.Clear();
			foreach (MethodInfo m in typeof(Player).Assembly.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
				if (m.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute))) m.Invoke(null, null);
		}

		public static void Run(string command)
		{
			string[] words = command.Trim().Split(' ');
			switch (words[0])
			{
				case "tap":
					Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]));
					Input.tapped = true;
					Frame();
					break;
				case "back":
					Input.back = true;
					Frame();
					break;
				case "wait":
					for (int i = (int)(float.Parse(words[1]) * 60); i > 0; i--) Frame();
					break;
				case "send":
					GameObject.Find(words[1])?.SendMessage(words[2], string.Join(" ", words.Skip(3)));
					break;
				case "screen":
					foreach (Text text in GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.transform.GetComponents<Text>()).OrderByDescending(t => t.transform.position.z))
						Console.WriteLine(PathOf(text.transform) + ": " + text.text);
					break;
			}
		}

		private static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }

		internal static void Later(Action action) { later.Add(action); }

		private static void Frame()
		{
			Action[] now = later.ToArray();
			later.Clear();
			foreach (Action action in now) action();
			foreach (GameObject g in GameObject.scene.ToArray())
				foreach (MonoBehaviour b in g.transform.GetComponents<MonoBehaviour>())
					if (b && g.activeInHierarchy)
					{
						if (!b.started) Call(b, "Start");
						b.started = true;
						Call(b, "Update");
					}
			DOTween.Update(Time.deltaTime);
			Input.tapped = Input.back = false;
		}

		internal static void Call(object target, string method, params object[] args)
		{
			try
			{
				target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}
	}

	public static class Resources
	{
		// A prefab is one GameObject a line, two spaces a child level: name [x y] [ComponentType ...].
		public static T Load<T>(string path) where T : Object
		{
			// For a GameObject or TextAsset, a missing file throws here, unlike Unity's
			// Resources.Load, which returns null when no asset is at the path. A GameObject is
			// built anew from the text on each call rather than returned as one shared prefab
			// asset.
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			if (typeof(T) == typeof(GameObject)) return Build(File.ReadAllLines(file), false) as T;
			// Other asset types come back as new empty objects named by the path, with no file
			// read, unlike Unity, which loads the asset's data.
			T asset = Activator.CreateInstance<T>();
			asset.name = path;
			if (asset is TextAsset textAsset) textAsset.text = File.ReadAllText(file);
			return asset;
		}

		internal static GameObject Build(string[] lines, bool live)
		{
			List<GameObject> path = new List<GameObject>();
			foreach (string line in lines.Where(l => l.Trim() != ""))
			{
				int depth = (line.Length - line.TrimStart().Length) / 2;
				string[] words = line.Trim().Split(' ');
				GameObject go = new GameObject(words[0], false);
				if (depth > 0) go.transform.SetParent(path[depth - 1].transform);
				path.RemoveRange(depth, path.Count - depth);
				path.Add(go);
				int first = 1;
				if (words.Length > 2 && int.TryParse(words[1], out int x) && int.TryParse(words[2], out int y))
				{
					go.transform.localPosition = new Vector3(x, y);
					first = 3;
				}
				else go.transform.localPosition = new Vector3(0, 0);
				foreach (string type in words.Skip(first)) go.AddComponent(typeof(Player).Assembly.GetTypes().First(t => t.Name == type));
			}
			GameObject root = path[0];
			root.source = lines;
			// Unity's serialized references: a public field takes the descendant of its name.
			foreach (Component c in Transform.All(root.transform).SelectMany(t => t.gameObject.components))
				foreach (FieldInfo field in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					Transform found = Transform.All(c.transform).Skip(1).FirstOrDefault(t => t.name == field.Name);
					if (found != null && field.FieldType == typeof(GameObject)) field.SetValue(c, found.gameObject);
					else if (found != null && typeof(Component).IsAssignableFrom(field.FieldType)) field.SetValue(c, found.gameObject.components.FirstOrDefault(field.FieldType.IsInstanceOfType));
				}
			if (live) foreach (Transform t in Transform.All(root.transform).ToArray()) t.gameObject.Live();
			return root;
		}
	}

	public class AndroidJavaObject : IDisposable
	{
		private readonly Type type;
		/// <summary>
		/// Finds a C# type with that name and makes no instance, unlike Unity, which constructs a
		/// Java object of that class.
		/// </summary>
		public AndroidJavaObject(string className) { type = typeof(Player).Assembly.GetType(className); }
		public void CallStatic(string method, params object[] args) { type.GetMethod(method).Invoke(null, args); }
		public T CallStatic<T>(string method, params object[] args) { return (T)type.GetMethod(method).Invoke(null, args); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public static class AndroidJNIHelper
	{
		public static bool debug;
	}
}
