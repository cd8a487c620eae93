// Stand-in for the Unity engine (Unity 4 script API): the members the scripts call, plus the few that the
// engine's part (example/, tests/) needs to build a scene and drive it. There is no physics, rendering,
// audio device or clock: the engine's part sets Time, Input and the contacts itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }
		protected virtual bool Alive { get { return !destroyed; } }

		// A destroyed or missing object tests false.
		public static implicit operator bool(Object o) { return (object)o != null && o.Alive; }

		// Copies the original's GameObject with its components and their field values into the scene.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.position = position;
			foreach (Component c in source.components)
				if (!(c is Transform)) copy.Add((Component)c.MemberwiseClone());
			copy.SendMessage("Awake");
			copy.SendMessage("OnEnable");
			return copy;
		}

		// Takes a GameObject out of the scene at once.
		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go == null || go.destroyed) return;
			GameObject.scene.Remove(go);
			go.destroyed = true;
			go.SendMessage("OnDisable");
			go.SendMessage("OnDestroy");
		}
	}

	public sealed class GameObject : Object
	{
		// The scene's objects, for the frame loop of the engine's part.
		public static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			AddComponent<Transform>();
			scene.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new() { T c = new T(); Add(c); return c; }
		internal void Add(Component c) { c.gameObject = this; components.Add(c); }

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) if (c is T) return (T)c;
			return null;
		}

		public static GameObject Find(string name) { return scene.Find(g => g.activeSelf && g.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return scene.Find(g => g.activeSelf && g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return scene.FindAll(g => g.activeSelf && g.tag == tag).ToArray(); }

		// Calls the method, whatever its access, on each of the object's scripts that has it.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null) m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		protected override bool Alive { get { return gameObject; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour
	{
		// Runs the routine to its end at once: there is no clock, so a WaitForSeconds step passes at once.
		public void StartCoroutine(IEnumerator routine) { while (routine.MoveNext()) { } }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
		readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Transform GetChild(int index) { return children[index]; }
	}

	public class Collider : Component { public bool enabled = true; }

	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode) { velocity = velocity + (mode == ForceMode.Impulse ? force : force * Time.deltaTime); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { Vector2 offset; offsets.TryGetValue(propertyName, out offset); return offset; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		// There is no audio device: the clip's name is logged instead.
		public void PlayOneShot(AudioClip clip) { Debug.Log(clip.name); }
	}

	public class Collision { }

	public class WaitForSeconds { public WaitForSeconds(float seconds) { } }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 left { get { return new Vector3(-1f, 0f, 0f); } }
		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return a + -b; }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
		public static float Distance(Vector3 a, Vector3 b) { Vector3 d = a - b; return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y); }
	}

	public struct Quaternion { public static Quaternion identity { get { return new Quaternion(); } } }

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F2}, {1:F2}, {2:F2}, {3:F2})", r, g, b, a); }
	}

	// Set by the engine's part each frame.
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime;
		public static float time;
	}

	// Reads what the engine's part sets as the keyboard: buttons held this frame, and the axes.
	public static class Input
	{
		public static readonly HashSet<string> buttons = new HashSet<string>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }
		public static bool GetButtonDown(string buttonName) { return buttons.Contains(buttonName); }
		public static float GetAxis(string axisName) { float value; axes.TryGetValue(axisName, out value); return value; }
	}

	public static class Application
	{
		public static int loadedLevel;
		// Set by LoadLevel until the engine's part has built the new scene.
		public static bool isLoadingLevel;
		public static bool quitRequested;

		// Records the level and destroys the current scene's objects, as a scene load does.
		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			isLoadingLevel = true;
			foreach (GameObject g in GameObject.scene.ToArray()) Object.Destroy(g);
		}

		public static void Quit() { quitRequested = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	// Kept in memory only.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static int GetInt(string key) { int value; ints.TryGetValue(key, out value); return value; }
		public static void DeleteAll() { ints.Clear(); }
	}
}
