// Stand-in for the Unity engine: the plain parts of UnityEngine that the scripts call, and Engine (not Unity's) to play frames and empty the scene.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 back => new Vector3(0, 0, -1);
		public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Screen { public static int width = 1280, height = 800; }

	public static class Time { public static float time, deltaTime; public static int frameCount; }

	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

	public static class PlayerPrefs {
		/// <summary>
		/// Prefs live only in memory for the run, whereas Unity saves PlayerPrefs to disk.
		/// </summary>
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static string GetString(string key) => prefs.GetValueOrDefault(key) as string ?? "";
		public static int GetInt(string key) => prefs.GetValueOrDefault(key) as int? ?? 0;
		public static void SetString(string key, string value) => prefs[key] = value;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void DeleteAll() => prefs.Clear();
	}

	public static class Input {
		public static Vector3 mousePosition;
		internal static bool clicked;
		/// <summary>
		/// Only button 0 can read as down here, whereas Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && clicked;
	}

	public static class Resources {
		// Builds a prefab's GameObject, outside the scene, from Resources/<path>.prefab: its name and component sections.
		public static Object Load(string path) {
			GameObject o = null;
			foreach (string l in File.ReadLines(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab"))) {
				if (l.StartsWith("  m_Name: ")) { o = new GameObject(l.Substring(10)); GameObject.all.Remove(o); }
				else if (o != null && l.EndsWith(":") && typeof(Component).Assembly.GetType("UnityEngine." + l.TrimEnd(':')) is Type t && t.IsSubclassOf(typeof(Component))) o.Add((Component)Activator.CreateInstance(t));
			}
			return o;
		}
	}

	public class Object {
		public string name;
		public static Object Instantiate(Object original) {
			var o = (GameObject)original;
			var copy = new GameObject(o.name + "(Clone)") { tag = o.tag };
			copy.components.Clear();
			foreach (Component c in o.components) copy.Add((Component)c.MemberwiseClone());
			return copy;
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform => GetComponent<Transform>();
		public GUITexture guiTexture => GetComponent<GUITexture>();

		public GameObject(string name) {
			this.name = name;
			Add(new Transform());
			all.Add(this);
		}
		internal void Add(Component c) {
			c.gameObject = this;
			c.awoken = c.started = false;
			components.Add(c);
		}
		public T AddComponent<T>() where T : Component, new() {
			var c = new T();
			Add(c);
			return c;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		/// <summary>
		/// Only the flag changes here, whereas Unity also calls OnEnable or OnDisable on the
		/// object's scripts.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		public static GameObject Find(string name) => all.FirstOrDefault(o => o.activeSelf && o.name == name);
		/// <summary>
		/// A message that no component handles is dropped silently here, whereas Unity logs an
		/// error unless told that no receiver is required.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (Component c in components.ToArray()) c.Call(methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awoken, started;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		internal void Call(string methodName, object value = null) {
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour {
		internal List<(string method, float time, float repeat)> invokes = new List<(string, float, float)>();
		public void Invoke(string methodName, float time) => invokes.Add((methodName, Time.time + time, 0));
		public void InvokeRepeating(string methodName, float time, float repeatRate) => invokes.Add((methodName, Time.time + time, repeatRate));
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component {
		public Vector3 position, eulerAngles, localScale = new Vector3(1, 1, 1);
		/// <summary>
		/// Angles add without wrapping, so z can go negative. Unity rotates in local space and
		/// reads eulerAngles back within 0 to 360.
		/// </summary>
		public void Rotate(Vector3 eulers) {
			eulerAngles.x += eulers.x;
			eulerAngles.y += eulers.y;
			eulerAngles.z += eulers.z;
		}
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
		public Rect GetScreenRect() => new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
	}

	public class Collider : Component { }
	public class TextMesh : Component { public string text; }
	public class Sprite : Object { }
	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	// Not Unity's: the engine's own loop, as a call. Plays one frame of the given length, with a mouse click at a screen point if given:
	// Awake of new components, Start, Update of enabled behaviours, then due Invoke calls, on active objects.
	public static class Engine {
		public static void Frame(float seconds, Vector3? click = null) {
			Time.deltaTime = seconds;
			Time.frameCount++;
			Input.clicked = click != null;
			if (click != null) Input.mousePosition = click.Value;
			// Awake waits for the next Frame here, whereas Unity calls it during AddComponent on
			// an active object.
			foreach (Component c in Active()) if (!c.awoken) { c.awoken = true; c.Call("Awake"); }
			// Start is called here even on disabled behaviours, whereas Unity calls it only once a
			// script is enabled.
			foreach (Component c in Active()) if (c.awoken && !c.started) { c.started = true; c.Call("Start"); }
			foreach (Behaviour b in Active().OfType<Behaviour>()) if (b.started && b.enabled) b.Call("Update");
			foreach (MonoBehaviour b in Active().OfType<MonoBehaviour>())
				foreach (var i in b.invokes.Where(i => i.time <= Time.time + 0.0001f).ToArray()) {
					b.invokes.Remove(i);
					if (i.repeat > 0) b.invokes.Add((i.method, i.time + i.repeat, i.repeat));
					b.Call(i.method);
				}
			Input.clicked = false;
			Time.time += seconds;
		}
		// An empty scene at time 0, for a test's start.
		public static void Clear() {
			GameObject.all.Clear();
			Time.time = 0;
		}
		static Component[] Active() => GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.components).ToArray();
	}
}
