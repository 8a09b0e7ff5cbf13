// A plain stand-in of Unity's engine (UnityEngine, Unity 4 API): only the members the game's scripts
// call, behaving as Unity does where a job depends on it. Nothing is rendered, played or simulated;
// PlayerLoop.cs beside this file runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0);
		}

		// The object goes at the end of the frame once t seconds of game time have passed.
		public static void Destroy(Object obj, float t)
		{
			// Only a GameObject can be queued: the cast throws InvalidCastException for a
			// component, whereas Unity's Destroy removes just that component.
			PlayerLoop.destroys.Add(Tuple.Create((GameObject)obj, Time.time + t));
		}

		// As in Unity, a destroyed object compares equal to null and tests false.
		public static bool operator ==(Object a, Object b)
		{
			bool aGone = (object)a == null || a.destroyed, bGone = (object)b == null || b.destroyed;
			return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		public override bool Equals(object o)
		{
			return this == o as Object;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true;
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			PlayerLoop.objects.Add(this);
		}

		public Animation animation { get { return GetComponent<Animation>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (active)
				PlayerLoop.Send(component, "OnEnable");
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		// OnEnable and OnDisable come only when the state changes.
		public void SetActive(bool value)
		{
			if (active == value)
				return;
			// Children keep their own state here, so they stay found and updated after their
			// parent is deactivated; in Unity they go inactive with it.
			active = value;
			foreach (Component component in components.ToArray())
				PlayerLoop.Send(component, value ? "OnEnable" : "OnDisable");
		}

		/// <summary>
		/// A message no component handles is dropped silently, unlike Unity, which logs an error by
		/// default.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToArray())
				PlayerLoop.Send(component, methodName, value);
		}

		/// <summary>
		/// Only an exact name matches; Unity also takes a path with slashes.
		/// </summary>
		public static GameObject Find(string name)
		{
			return PlayerLoop.Live().FirstOrDefault(o => o.name == name);
		}

		/// <summary>
		/// Any tag works here; Unity throws for a tag that is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return PlayerLoop.Live().FirstOrDefault(o => o.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return PlayerLoop.Live().Where(o => o.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Animation animation { get { return gameObject.GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// The coroutine runs at once up to its first yield, and goes on in the player loop.
		public void StartCoroutine(IEnumerator routine)
		{
			PlayerLoop.Resume(this, routine);
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain field: a child does not follow its parent's moves, unlike Unity, where position
		/// is in world space and follows the parent.
		/// </summary>
		public Vector3 position;
		Vector3 euler;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			// Setting null throws here, while Unity unparents; the old parent also keeps this
			// child in its list.
			set { parentTransform = value; value.children.Add(this); }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		// Read back in 0..360, as in Unity.
		public Vector3 localEulerAngles
		{
			get { return euler; }
			set { euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		static float Wrap(float angle)
		{
			return (angle % 360f + 360f) % 360f;
		}

		// Plain sum of the angles: exact for the yaw-only turns the scripts make.
		public void Rotate(float x, float y, float z)
		{
			localEulerAngles = euler + new Vector3(x, y, z);
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.x == 0 && d.y == 0 && d.z == 0)
				return;
			double flat = Math.Sqrt(d.x * d.x + d.z * d.z);
			localEulerAngles = new Vector3((float)Degrees(Math.Atan2(-d.y, flat)), (float)Degrees(Math.Atan2(d.x, d.z)), 0);
		}

		static double Degrees(double radians)
		{
			return radians * 180 / Math.PI;
		}

		// Moves along the object's own axes: roll, then pitch, then yaw, Unity's order.
		public void Translate(float x, float y, float z)
		{
			double r = euler.z * Math.PI / 180, p = euler.x * Math.PI / 180, w = euler.y * Math.PI / 180;
			double x1 = x * Math.Cos(r) - y * Math.Sin(r), y1 = x * Math.Sin(r) + y * Math.Cos(r);
			double y2 = y1 * Math.Cos(p) - z * Math.Sin(p), z2 = y1 * Math.Sin(p) + z * Math.Cos(p);
			position = position + new Vector3((float)(x1 * Math.Cos(w) + z2 * Math.Sin(w)), (float)y2, (float)(z2 * Math.Cos(w) - x1 * Math.Sin(w)));
		}
	}

	public sealed class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public sealed class AnimationState
	{
		public WrapMode wrapMode;
	}

	public enum WrapMode
	{
		Once = 1,
		ClampForever = 8
	}

	// A plain record of which clip plays: no clips, no blending.
	public sealed class Animation : Component
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing { get; private set; }

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name))
					states[name] = new AnimationState();
				return states[name];
			}
		}

		/// <summary>
		/// Returns true even for a clip that does not exist; Unity returns false then.
		/// </summary>
		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}

		public void CrossFade(string animation)
		{
			playing = animation;
		}

		public void CrossFade(string animation, float fadeLength)
		{
			playing = animation;
		}

		public bool IsPlaying(string name)
		{
			return playing == name;
		}
	}

	public sealed class Collision
	{
		public readonly GameObject gameObject;

		public Collision(GameObject other)
		{
			gameObject = other;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float length = d.magnitude;
			return length <= maxDistanceDelta || length == 0 ? target : current + d * (maxDistanceDelta / length);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Texture : Object
	{
	}

	public sealed class Texture2D : Texture
	{
	}

	public sealed class AudioClip : Object
	{
	}

	public sealed class GUIStyleState
	{
		public Color textColor;
	}

	public sealed class GUIStyle
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	// Nothing is drawn: each call of the frame is recorded in PlayerLoop.drawn, and a button is
	// pressed when the frame's click falls inside its rect. The style is not looked up.
	public static class GUI
	{
		static string Name(Texture image)
		{
			return image == null ? "none" : image.name;
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			PlayerLoop.drawn.Add("texture " + Name(image) + " " + position);
		}

		public static bool Button(Rect position, Texture image, string style)
		{
			PlayerLoop.drawn.Add("button " + Name(image) + " " + position);
			return PlayerLoop.click.HasValue && position.Contains(PlayerLoop.click.Value);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			PlayerLoop.drawn.Add("label " + text);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 whatever the display, unlike Unity.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return PlayerLoop.keysDown.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return PlayerLoop.keysUp.Contains(key);
		}

		public static float GetAxis(string axisName)
		{
			float value;
			return PlayerLoop.axes.TryGetValue(axisName, out value) ? value : 0;
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}
	}

	public static class Application
	{
		// The scene is swapped at the end of the frame; an unknown name is reported and nothing loads.
		public static void LoadLevel(string name)
		{
			if (!PlayerLoop.scenes.ContainsKey(name))
			{
				Console.WriteLine("Application.LoadLevel: no scene named " + name);
				return;
			}
			Console.WriteLine("Application.LoadLevel " + name);
			PlayerLoop.pendingScene = name;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("Application.OpenURL " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			PlayerLoop.quit = true;
		}
	}

	// Game time: time and deltaTime scale with timeScale, which keeps its value across LoadLevel.
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 1, so each run draws the same numbers, unlike Unity's varying seed.
		/// </summary>
		internal static System.Random generator = new System.Random(1);

		// The maximum is excluded.
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static float Floor(float f)
		{
			return (float)Math.Floor(f);
		}
	}

	public static class Resources
	{
		/// <summary>
		/// Does nothing and returns nothing; Unity's unloads assets and returns an AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets()
		{
		}
	}
}
