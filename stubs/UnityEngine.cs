// Stand-in for the Unity engine: only the members the game calls. Engine.PlayFrame plays a frame.
// Sound, achievements and analytics are device and platform services: they print what they are given.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Unity also clones children and points references inside the copy at the copy; here only
		/// the original's own components are copied, shallowly, and no children are copied.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Transform parent)
		{
			GameObject clone = new GameObject(original.name + "(Clone)");
			clone.SetActive(false);
			clone.transform.parent = parent;
			foreach (Component c in original.m_components)
				clone.Add(c.Clone());
			clone.SetActive(original.activeSelf);
			return clone;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
		}

		public T AddComponent<T>() where T : Component => (T)Add(Activator.CreateInstance<T>());
		public T GetComponent<T>() => (T)(object)m_components.Find(c => c is T);

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value)
				foreach (Component c in m_components.ToArray())
					Engine.Wake(c);
		}

		internal Component Add(Component c)
		{
			c.gameObject = this;
			m_components.Add(c);
			if (c is MonoBehaviour b)
				Engine.s_behaviours.Add(b);
			if (activeSelf)
				Engine.Wake(c);
			return c;
		}
	}

	public class Component : Object
	{
		internal bool m_awake;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		internal Component Clone() { Component c = (Component)MemberwiseClone(); c.m_awake = false; return c; }
	}

	/// <summary>World position is the parent's plus the local one: no rotation or scale is applied.</summary>
	public class Transform : Component
	{
		private readonly List<Transform> m_children = new List<Transform>();
		private Transform m_parent;
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = Vector3.one;

		public int childCount => m_children.Count;
		public Transform GetChild(int index) => m_children[index];

		/// <summary>
		/// Unity's parent setter keeps the world position; this one keeps localPosition.
		/// </summary>
		public Transform parent
		{
			get => m_parent;
			set
			{
				if (m_parent != null)
					m_parent.m_children.Remove(this);
				m_parent = value;
				if (value != null)
					value.m_children.Add(this);
			}
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Returns nothing, unlike Unity's Coroutine. Any yielded value other than an IEnumerator
		/// waits exactly one frame, where Unity honours wait instructions.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Stack<IEnumerator> stack = new Stack<IEnumerator>();
			stack.Push(routine);
			if (Engine.Step(stack))
				Engine.s_routines.Add(stack);
		}
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("[audio] plays " + clip.name);
	}

	public class TextAsset : Object
	{
		public string text;
	}

	/// <summary>Loads a text asset that the build copies to its output's Resources folder.</summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : TextAsset, new()
		{
			string[] files = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*");
			// A missing asset throws here, while Unity's Resources.Load returns null.
			return new T { name = path, text = File.ReadAllText(files[0]) };
		}
	}

	public static class JsonUtility
	{
		public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
	}

	public static class Social
	{
		/// <summary>
		/// The callback is never called; Unity's ReportProgress reports success or failure through
		/// it.
		/// </summary>
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Console.WriteLine("[achievement] " + achievementID + " " + progress);
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public float magnitude => (float)Math.Sqrt(x * x + y * y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
		public static Color white => new Color(1, 1, 1);
		public static Color red => new Color(1, 0, 0);
		public static Color gray => new Color(0.5f, 0.5f, 0.5f);
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180);
		public const float Rad2Deg = (float)(180 / Math.PI);
		public static float Sin(float f) => (float)Math.Sin(f);
		public static float Cos(float f) => (float)Math.Cos(f);
		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
		public static float Abs(float f) => Math.Abs(f);
	}

	public static class Random
	{
		private static readonly System.Random s_random = new System.Random();
		public static int Range(int min, int max) => s_random.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
	}

	public static class Time
	{
		public static float unscaledDeltaTime { get; internal set; }
		/// <summary>
		/// Moves only with PlayFrame, where Unity's follows the wall clock.
		/// </summary>
		public static float realtimeSinceStartup { get; internal set; }
	}

	/// <summary>Plays the engine's part: Awake, Update, coroutines and tweens.</summary>
	public static class Engine
	{
		internal static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
		internal static readonly List<Stack<IEnumerator>> s_routines = new List<Stack<IEnumerator>>();

		/// <summary>One frame of the given length: Time advances, Update is sent, then coroutines and tweens step.</summary>
		public static void PlayFrame(float seconds)
		{
			Time.unscaledDeltaTime = seconds;
			Time.realtimeSinceStartup += seconds;
			// Checks activeSelf only; Unity also skips Update for an object under an inactive
			// parent.
			foreach (MonoBehaviour b in s_behaviours.ToArray())
				if (b.enabled && b.gameObject.activeSelf)
					Send(b, "Update");
			// Coroutines keep stepping after their object is deactivated, where Unity stops them.
			foreach (Stack<IEnumerator> routine in s_routines.ToArray())
				if (!Step(routine))
					s_routines.Remove(routine);
			DG.Tweening.Tweener.StepAll(seconds);
		}

		internal static void Wake(Component c)
		{
			if (c is MonoBehaviour && !c.m_awake)
			{
				c.m_awake = true;
				Send(c, "Awake");
			}
		}

		/// <summary>Runs a coroutine to its next wait; a yielded IEnumerator runs nested. False once it ends.</summary>
		internal static bool Step(Stack<IEnumerator> routine)
		{
			while (routine.Count > 0)
			{
				IEnumerator top = routine.Peek();
				if (!top.MoveNext())
					routine.Pop();
				else if (top.Current is IEnumerator nested)
					routine.Push(nested);
				else
					return true;
			}
			return false;
		}

		private static void Send(Component c, string message)
		{
			MethodInfo method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(c, null);
		}
	}
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			Console.WriteLine("[analytics] " + customEventName + " " + string.Join(", ", eventData));
		}
	}
}
