// Stand-in for the Unity engine (namespace UnityEngine): only the members this game's scripts call,
// with plain behaviour so that the scripts run outside the engine. Host.cs beside it runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public string name { get; set; } = string.Empty;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !(o == null); }

		public static Object Instantiate(Object original)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			// Only a GameObject can be cloned here, and any other object makes this cast throw.
			// Unity's Instantiate also accepts a component or an asset.
			GameObject clone = ((GameObject)original).Clone(copies);
			clone.name = original.name + "(Clone)";
			// References to parts of the original point at the same parts of the clone.
			foreach (Component c in copies.Values.OfType<Component>())
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (f.GetValue(c) is Object o && copies.ContainsKey(o))
						f.SetValue(c, copies[o]);
			clone.UpdateActive();
			return clone;
		}

		/// <summary>
		/// Empty here; in Unity the object then survives a scene load.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }

		public static T FindObjectOfType<T>() where T : Object
		{
			return Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new RectTransform { gameObject = this };
			components.Add(transform);
			Host.objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public static GameObject Find(string name)
		{
			// Matches the whole name only. Unity's Find also takes a path through the hierarchy,
			// such as a/b.
			return Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			UpdateActive();
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			UpdateActive();
			return component;
		}

		public void SendMessage(string methodName) { Send(methodName, false, null); }

		public void SendMessage(string methodName, object value) { Send(methodName, true, value); }

		void Send(string methodName, bool hasValue, object value)
		{
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo method = b.GetType().GetMethods(Host.AnyMethod).FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
				if (method == null)
					continue;
				received = true;
				ParameterInfo[] parameters = method.GetParameters();
				if (parameters.Length == 0)
					Host.Invoke(b, method);
				else
					Host.Invoke(b, method, Convert(hasValue ? value : null, parameters[0].ParameterType));
			}
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}

		static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value))
				return value == null && type.IsValueType ? Activator.CreateInstance(type) : value;
			return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		// Awake and OnEnable run when a behaviour first finds itself active in the hierarchy.
		internal void UpdateActive()
		{
			bool active = activeInHierarchy;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
			{
				if (active && !b.awoken)
				{
					b.awoken = true;
					Host.Call(b, "Awake");
				}
				if (active && !b.onEnabled)
				{
					b.onEnabled = true;
					Host.Call(b, "OnEnable");
				}
				// An object that goes inactive only has this flag cleared. Unity would call
				// OnDisable on it, which this stub never does.
				b.onEnabled = active;
			}
			foreach (Transform child in transform.children.ToList())
				child.gameObject.UpdateActive();
		}

		internal GameObject Clone(Dictionary<Object, Object> copies)
		{
			// Built inactive, so that no Awake runs before the references are remapped.
			GameObject clone = new GameObject(name) { activeSelf = false };
			copies[this] = clone;
			copies[transform] = clone.transform;
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localScale = transform.localScale;
			((RectTransform)clone.transform).sizeDelta = ((RectTransform)transform).sizeDelta;
			foreach (Component c in components.Where(c => !(c is Transform)))
			{
				Component copy = c.Copy();
				copy.gameObject = clone;
				clone.components.Add(copy);
				copies[c] = copy;
			}
			foreach (Transform child in transform.children)
				child.gameObject.Clone(copies).transform.SetParent(clone.transform);
			clone.activeSelf = activeSelf;
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		internal Component Copy()
		{
			// MemberwiseClone shares reference fields such as lists with the original. Unity's
			// Instantiate gives the clone its own copies of serialized fields.
			Component copy = (Component)MemberwiseClone();
			if (copy is MonoBehaviour b)
				b.awoken = b.onEnabled = b.started = false;
			return copy;
		}
	}

	public class Behaviour : Component { }

	public class Coroutine { }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, onEnabled, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Host.Step(this, routine);
			return new Coroutine();
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		public Vector3 position
		{
			// Adds only the parent's position. Unity also applies the parent's rotation and scale.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform parent { get { return parentTransform; } set { SetParent(value); } }

		public void SetParent(Transform newParent)
		{
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null)
				newParent.children.Add(this);
			gameObject.UpdateActive();
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; }
	}

	public class SerializeField : Attribute { }

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1.0f) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf
	{
		public static float Max(float a, float b) { return Math.Max(a, b); }
	}

	public static class Debug
	{
		// A release build of the game.
		public static bool isDebugBuild { get { return false; } }
		public static void Log(object message) { Host.Print("log: " + message); }
		public static void LogWarning(object message) { Host.Print("warning: " + message); }
		public static void LogError(object message) { Host.Print("error: " + message); }
		// Pauses the editor; a player goes on.
		public static void Break() { }
	}

	public static class Application
	{
		public static int targetFrameRate { get; set; } = -1;
		// Stand-in for the browser: prints the page it would open.
		public static void OpenURL(string url) { Host.Print("browser: " + url); }
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; } = 1;
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Gives any camera on an active object, whereas Unity's Camera.main wants the MainCamera
		/// tag.
		/// </summary>
		public static Camera main { get { return FindObjectOfType<Camera>(); } }
		// No renderer here: Host.Render lists the screen as text.
		public void Render() { }
	}

	public class Sprite : Object { }

	public class Font : Object { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			// Stays true until Stop; in Unity it turns false when the clip ends.
			isPlaying = true;
			Host.Print("audio: " + gameObject.name + " plays " + clip.name);
		}

		public void Stop()
		{
			isPlaying = false;
			Host.Print("audio: " + gameObject.name + " stops");
		}

		public void PlayOneShot(AudioClip oneShot) { Host.Print("audio: " + gameObject.name + " plays " + oneShot.name + " once"); }
	}

	public class ScriptableObject : Object { }

	public static class Resources
	{
		// An asset is a JSON file under Resources/ whose "m_Script" names its class.
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".asset");
			if (!File.Exists(file))
				return null;
			string json = File.ReadAllText(file);
			string script = JsonDocument.Parse(json).RootElement.GetProperty("m_Script").GetString();
			Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(script)).First(t => t != null);
			Object asset = (Object)JsonSerializer.Deserialize(json, type, JsonUtility.options);
			asset.name = Path.GetFileName(path);
			return asset;
		}
	}

	public static class JsonUtility
	{
		internal static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
		/// <summary>
		/// Public properties are written too and private [SerializeField] fields are not, where
		/// Unity's JsonUtility does the opposite for both.
		/// </summary>
		public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }
		public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
	}

	// Kept in a file in the working directory, so that they survive a restart.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.json";
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs == null)
					prefs = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
				return prefs;
			}
		}

		public static void SetString(string key, string value)
		{
			Prefs[key] = value;
			// Writes the file on each change, whereas Unity keeps changes in memory until Save or
			// quit.
			Save();
		}

		public static string GetString(string key) { return Prefs.TryGetValue(key, out string value) ? value : string.Empty; }

		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }

		public static void DeleteAll()
		{
			Prefs.Clear();
			Save();
		}

		public static void Save() { File.WriteAllText(file, JsonSerializer.Serialize(Prefs)); }
	}
}
