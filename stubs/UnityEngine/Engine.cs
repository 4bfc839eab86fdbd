// Stand-in for the Unity engine, not Unity itself: scenes, frames, time, input, saved preferences,
// resources and the log. Engine is the host's side that Unity keeps hidden: the player registers its
// scenes here and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		private class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int frame;
			public float resumeAt;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		private static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		private static List<Component> pendingAwake = new List<Component>();
		private static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		private static List<Routine> routines = new List<Routine>();
		private static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		private static int deferAwake;
		private static int frameCount;
		internal static string nextScene;

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		// As a new launch: destroys every object, kept ones too, restarts the clock and reads the
		// preferences again.
		public static void Reset()
		{
			PlayerPrefs.Forget();
			foreach (GameObject gameObject in objects.ToArray())
				DestroyNow(gameObject);
			routines.Clear();
			destroyQueue.Clear();
			pendingAwake.Clear();
			deferAwake = 0;
			nextScene = null;
			Time.time = 0;
			Input.Clear();
		}

		// Builds a scene: every object not kept by DontDestroyOnLoad is destroyed, then Awake runs
		// once the whole scene is built.
		public static void LoadScene(string name)
		{
			nextScene = null;
			foreach (GameObject gameObject in objects.ToArray())
				if (!Root(gameObject).kept)
					DestroyNow(gameObject);
			Application.loadedLevelName = name;
			deferAwake++;
			scenes[name]();
			EndDefer();
		}

		// Takes an object and its children out of the scene, to be copied by Instantiate.
		public static void MakePrefab(GameObject gameObject)
		{
			gameObject.prefab = true;
			objects.Remove(gameObject);
			for (int i = 0; i < gameObject.transform.childCount; i++)
				MakePrefab(gameObject.transform.GetChild(i).gameObject);
		}

		public static void RunFrame(float deltaTime)
		{
			frameCount++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> pending = Behaviours(false);
			while (pending.Count > 0)
			{
				foreach (MonoBehaviour behaviour in pending)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
				pending = Behaviours(false);
			}
			foreach (MonoBehaviour behaviour in Behaviours(true))
				if (!behaviour.destroyed)
					Call(behaviour, "Update");
			foreach (Routine routine in routines.ToArray())
				if (routine.owner.destroyed)
					routines.Remove(routine);
				else if (routine.frame < frameCount && Time.time >= routine.resumeAt)
					Step(routine);
			foreach (Animation animation in Object.FindObjectsOfType(typeof(Animation)))
				animation.Advance(deltaTime);
			foreach (AudioSource source in Object.FindObjectsOfType(typeof(AudioSource)))
				source.Advance(deltaTime);
			GUI.Begin();
			// OnGUI is called once a frame here, after Update, coroutines, animations and audio,
			// whereas Unity calls it for every GUI event of a frame, layout and repaint among
			// them.
			foreach (MonoBehaviour behaviour in Behaviours(true))
				if (!behaviour.destroyed)
					Call(behaviour, "OnGUI");
			GUI.click = null;
			foreach (Object obj in destroyQueue.ToArray())
				DestroyNow(obj);
			destroyQueue.Clear();
			Input.Clear();
			if (nextScene != null)
				LoadScene(nextScene);
		}

		// In the order they were added.
		private static List<MonoBehaviour> Behaviours(bool started)
		{
			behaviours.RemoveAll(behaviour => behaviour.destroyed);
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (MonoBehaviour behaviour in behaviours)
				if (behaviour.enabled && behaviour.started == started && !behaviour.gameObject.prefab)
					found.Add(behaviour);
			return found;
		}

		// The most derived method of that name, private ones and those of base classes included.
		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo found;
			if (!methods.TryGetValue(key, out found))
			{
				for (Type t = type; t != null && found == null; t = t.BaseType)
					foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (method.Name == name && method.GetParameters().Length <= 1)
							found = method;
				methods[key] = found;
			}
			return found;
		}

		private static void Call(MonoBehaviour behaviour, string name)
		{
			MethodInfo method = FindMethod(behaviour.GetType(), name);
			if (method != null && method.GetParameters().Length == 0)
				method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal static void Added(Component component)
		{
			if (component is MonoBehaviour && !component.gameObject.prefab)
			{
				behaviours.Add((MonoBehaviour)component);
				pendingAwake.Add(component);
				if (deferAwake == 0)
					Awaken();
			}
		}

		private static void EndDefer()
		{
			if (--deferAwake == 0)
				Awaken();
		}

		private static void Awaken()
		{
			List<Component> awaking = new List<Component>(pendingAwake);
			pendingAwake.Clear();
			foreach (Component component in awaking)
				if (!component.destroyed && !component.gameObject.prefab)
					Call((MonoBehaviour)component, "Awake");
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			Routine routine = new Routine();
			routine.owner = owner;
			routine.steps = steps;
			routines.Add(routine);
			Step(routine);
		}

		private static void Step(Routine routine)
		{
			if (!routine.steps.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.frame = frameCount;
			routine.resumeAt = wait != null ? Time.time + wait.seconds : 0;
		}

		private static GameObject Root(GameObject gameObject)
		{
			Transform transform = gameObject.transform;
			while (transform.parent != null)
				transform = transform.parent;
			return transform.gameObject;
		}

		private static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			// Destroying here only sets flags and unlinks the object from its parent, its children
			// and the object list, and no OnDestroy message is sent, unlike Unity.
			obj.destroyed = true;
			Component component = obj as Component;
			if (component != null)
			{
				component.gameObject.components.Remove(component);
				return;
			}
			GameObject gameObject = (GameObject)obj;
			objects.Remove(gameObject);
			foreach (Component part in gameObject.components)
				part.destroyed = true;
			Transform transform = gameObject.transform;
			while (transform.childCount > 0)
			{
				Transform child = transform.GetChild(0);
				child.parent = null;
				DestroyNow(child.gameObject);
			}
			transform.parent = null;
		}

		// Instantiate: copies the whole tree; each component gets its public fields, and references
		// into the copied tree point at the copies.
		internal static Object Copy(Object original)
		{
			GameObject source = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			deferAwake++;
			GameObject copy = CopyTree(source, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component)
					foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
						field.SetValue(pair.Value, Clone(field.GetValue(pair.Key), map));
			EndDefer();
			return map[original];
		}

		private static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component component in source.components)
				if (!(component is Transform))
				{
					Component part = (Component)Activator.CreateInstance(component.GetType(), true);
					copy.Attach(part);
					map[component] = part;
				}
			for (int i = 0; i < source.transform.childCount; i++)
				CopyTree(source.transform.GetChild(i).gameObject, map).transform.parent = copy.transform;
			return copy;
		}

		private static object Clone(object value, Dictionary<Object, Object> map)
		{
			if (value == null || value is string || value.GetType().IsValueType)
				return value;
			if (value is Object)
			{
				Object mapped;
				return map.TryGetValue((Object)value, out mapped) ? mapped : value;
			}
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < array.Length; i++)
					copy.SetValue(Clone(array.GetValue(i), map), i);
				return copy;
			}
			if (!value.GetType().IsDefined(typeof(SerializableAttribute), false))
				return value;
			object clone = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(value.GetType());
			foreach (FieldInfo field in value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				field.SetValue(clone, Clone(field.GetValue(value), map));
			return clone;
		}
	}

	public static class Application
	{
		public static string loadedLevelName = string.Empty;
		// Where PlayerPrefs keeps its file: the PLAYER_DATA_DIR environment variable, or a folder
		// in the user's local data.
		public static string persistentDataPath = System.Environment.GetEnvironmentVariable("PLAYER_DATA_DIR")
			?? System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "slide-puzzle");

		// Switches scene at the end of the frame.
		public static void LoadLevel(string name)
		{
			Engine.nextScene = name;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		Escape
	}

	// Touches and keys are set for the next frame, and cleared after it.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		private static List<KeyCode> keys = new List<KeyCode>();

		public static int touchCount
		{
			get { return touches.Length; }
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keys.Contains(key);
		}

		public static void PressKey(KeyCode key)
		{
			keys.Add(key);
		}

		internal static void Clear()
		{
			touches = new Touch[0];
			keys.Clear();
		}
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 800 by 480 that any code may overwrite, whereas Unity reports the size of the
		/// real screen or window and gives scripts no setter for it.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Debug
	{
		public static void LogWarning(object message)
		{
			Console.Error.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine("Error: " + message);
		}
	}

	// Integer preferences in a file under Application.persistentDataPath, written by Save.
	public static class PlayerPrefs
	{
		private static Dictionary<string, int> values;
		private static string loadedFrom;

		private static Dictionary<string, int> Values()
		{
			string file = System.IO.Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
			if (loadedFrom != file)
			{
				loadedFrom = file;
				values = new Dictionary<string, int>();
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
					{
						int split = line.LastIndexOf('=');
						values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
					}
			}
			return values;
		}

		internal static void Forget()
		{
			loadedFrom = null;
		}

		public static bool HasKey(string key)
		{
			return Values().ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return Values().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values()[key] = value;
		}

		public static void DeleteAll()
		{
			Values().Clear();
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in Values())
				lines.Add(pair.Key + "=" + pair.Value);
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(loadedFrom, lines);
		}
	}

	// Loads the files under Resources/ beside the program: text as a TextAsset, images as a
	// Texture2D named after its path.
	public static class Resources
	{
		public static Object Load(string path)
		{
			string folder = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", System.IO.Path.GetDirectoryName(path));
			if (!Directory.Exists(folder))
				return null;
			foreach (string file in Directory.GetFiles(folder, System.IO.Path.GetFileName(path) + ".*"))
			{
				string extension = System.IO.Path.GetExtension(file).ToLowerInvariant();
				if (extension == ".png" || extension == ".jpg")
				{
					// An image file gives a Texture2D made at 0 by 0 and named after the path, and
					// its pixels are never read, whereas Unity loads the image with its real size
					// and pixels.
					Texture2D texture = new Texture2D(0, 0);
					texture.name = path;
					return texture;
				}
				TextAsset asset = new TextAsset();
				asset.name = path;
				asset.text = File.ReadAllText(file);
				return asset;
			}
			return null;
		}
	}
}
