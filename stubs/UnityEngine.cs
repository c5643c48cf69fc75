// Stand-in for the Unity engine (UnityEngine), which cannot be had here: only the members that the
// game's scripts call, and the few that a host needs to play Unity's part (build a scene, set the
// clock, the gamepads and the keys). It is no engine: nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy (Object obj)
		{
			if (obj is Component component) {
				component.gameObject.components.Remove (component);
			} else if (obj is GameObject gameObject) {
				GameObject.scene.Remove (gameObject);
				for (int i = 0; i < gameObject.transform.childCount; i++) {
					Destroy (gameObject.transform.GetChild (i).gameObject);
				}
			}
		}
	}

	/// <summary>
	/// Every object of the scene, in the order it was made, until it is destroyed.
	/// </summary>
	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject> ();

		internal readonly List<Component> components = new List<Component> ();

		public Transform transform { get; }

		public bool activeSelf { get; private set; } = true;

		public GameObject gameObject => this;

		/// <summary>
		/// Every object here is laid out as UI, so its transform is a RectTransform.
		/// </summary>
		public GameObject (string name)
		{
			this.name = name;
			transform = new RectTransform { gameObject = this };
			components.Add (transform);
			scene.Add (this);
		}

		bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Awake runs as the component is added, as in Unity; on an inactive object, once it is
		/// made active, so a host can set the component's fields first.
		/// </summary>
		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			Wake ();
			return component;
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
			Wake ();
		}

		void Wake ()
		{
			if (!activeInHierarchy) {
				return;
			}
			foreach (Component component in components.ToArray ()) {
				if (!component.awake) {
					component.awake = true;
					Invoke (component, "Awake", new object[0]);
				}
			}
			for (int i = 0; i < transform.childCount; i++) {
				transform.GetChild (i).gameObject.Wake ();
			}
		}

		public T GetComponent<T> ()
		{
			foreach (Component component in components) {
				if (component is T found) {
					return found;
				}
			}
			return default (T);
		}

		public T GetComponentInChildren<T> ()
		{
			T[] found = GetComponentsInChildren<T> ();
			return found.Length > 0 ? found [0] : default (T);
		}

		/// <summary>
		/// This object first, then its active children, depth first.
		/// </summary>
		public T[] GetComponentsInChildren<T> ()
		{
			var found = new List<T> ();
			Collect (this, found);
			return found.ToArray ();
		}

		static void Collect<T> (GameObject gameObject, List<T> found)
		{
			foreach (Component component in gameObject.components) {
				if (component is T match) {
					found.Add (match);
				}
			}
			for (int i = 0; i < gameObject.transform.childCount; i++) {
				GameObject child = gameObject.transform.GetChild (i).gameObject;
				if (child.activeSelf) {
					Collect (child, found);
				}
			}
		}

		public void SendMessage (string methodName)
		{
			Send (methodName, new object[0]);
		}

		public void SendMessage (string methodName, object value)
		{
			Send (methodName, new object[] { value });
		}

		void Send (string methodName, object[] args)
		{
			foreach (Component component in components.ToArray ()) {
				Invoke (component, methodName, args);
			}
		}

		static void Invoke (Component component, string methodName, object[] args)
		{
			for (Type type = component.GetType (); type != null; type = type.BaseType) {
				foreach (MethodInfo method in type.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (method.Name == methodName && method.GetParameters ().Length == args.Length) {
						method.Invoke (component, args);
						return;
					}
				}
			}
		}

		/// <summary>
		/// The first active object with the name; "A/B" walks from A to its child B.
		/// </summary>
		public static GameObject Find (string name)
		{
			string[] path = name.Split ('/');
			foreach (GameObject gameObject in scene) {
				if (gameObject.name != path [0] || !gameObject.activeInHierarchy) {
					continue;
				}
				GameObject current = gameObject;
				for (int i = 1; i < path.Length && current != null; i++) {
					GameObject next = null;
					for (int c = 0; c < current.transform.childCount && next == null; c++) {
						GameObject child = current.transform.GetChild (c).gameObject;
						if (child.name == path [i] && child.activeSelf) {
							next = child;
						}
					}
					current = next;
				}
				if (current != null) {
					return current;
				}
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal bool awake;

		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
	}

	/// <summary>
	/// Children keep the order in which their parent was set.
	/// </summary>
	public class Transform : Component
	{
		readonly List<Transform> children = new List<Transform> ();

		Transform parentTransform;

		public int childCount => children.Count;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}
	}

	public class RectTransform : Transform
	{
		public Vector3 localScale = new Vector3 { x = 1, y = 1, z = 1 };
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 { x = v.x, y = v.y };
		}
	}

	public static class Mathf
	{
		public static float Sin (float f)
		{
			return (float)Math.Sin (f);
		}

		public static float Max (float a, float b)
		{
			return Math.Max (a, b);
		}
	}

	/// <summary>
	/// The clock that the host moves on once a frame.
	/// </summary>
	public static class Time
	{
		public static float time { get; private set; }

		public static float deltaTime { get; private set; }

		public static void Advance (float seconds)
		{
			deltaTime = seconds;
			time += seconds;
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		/// <summary>
		/// From min up to, and not including, max.
		/// </summary>
		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public enum KeyCode
	{
		E,
		J,
		S
	}

	/// <summary>
	/// What the host sets for the frame: named axes (-1..1) and buttons of the two gamepads, and
	/// the keys pressed in this frame. Names never set read 0 or false.
	/// </summary>
	public static class Input
	{
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();

		public static readonly HashSet<string> buttons = new HashSet<string> ();

		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();

		public static float GetAxis (string axisName)
		{
			axes.TryGetValue (axisName, out float value);
			return value;
		}

		public static bool GetButton (string buttonName)
		{
			return buttons.Contains (buttonName);
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return keysDown.Contains (key);
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> strings = new Dictionary<string, string> ();

		public static string GetString (string key)
		{
			return strings.TryGetValue (key, out string value) ? value : "";
		}

		public static void SetString (string key, string value)
		{
			strings [key] = value;
		}
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public bool enabled;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize;
	}

	/// <summary>
	/// The host sets the current state of each layer with Play.
	/// </summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<int, string> states = new Dictionary<int, string> ();

		public void Play (string stateName, int layer)
		{
			states [layer] = stateName;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex)
		{
			states.TryGetValue (layerIndex, out string stateName);
			return new AnimatorStateInfo { stateName = stateName };
		}
	}

	public struct AnimatorStateInfo
	{
		internal string stateName;

		public bool IsName (string name)
		{
			return name == stateName;
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	/// <summary>
	/// The play position follows the clock from Play() or from a set time; past the clip's length
	/// it stops, or with loop wraps to the start.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public bool loop;

		bool playing;

		float startTime;

		float elapsed => playing ? Time.time - startTime : 0;

		public float time {
			get { return loop ? elapsed % clip.length : Math.Min (elapsed, clip.length); }
			set { startTime = Time.time - value; }
		}

		public bool isPlaying => playing && (loop || elapsed < clip.length);

		public void Play ()
		{
			playing = true;
			startTime = Time.time;
		}
	}

	public struct Keyframe
	{
		public float time;
		public float value;

		public Keyframe (float time, float value)
		{
			this.time = time;
			this.value = value;
		}
	}

	/// <summary>
	/// Straight lines between the keys, holding the end values outside them.
	/// </summary>
	public class AnimationCurve
	{
		public Keyframe[] keys { get; }

		public AnimationCurve (params Keyframe[] keys)
		{
			this.keys = keys;
		}

		public float Evaluate (float time)
		{
			if (time <= keys [0].time) {
				return keys [0].value;
			}
			for (int i = 1; i < keys.Length; i++) {
				if (time < keys [i].time) {
					Keyframe a = keys [i - 1];
					Keyframe b = keys [i];
					return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
				}
			}
			return keys [keys.Length - 1].value;
		}
	}
}
