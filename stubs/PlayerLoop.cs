// A plain stand-in of Unity's player loop, the engine's own part: the host registers how each scene
// is built, sets the next frame's click, keys and axes, and runs frames of a fixed length. Each frame
// calls Start once for each new behaviour, then Update, then due coroutines, then OnGUI, then
// removes destroyed objects and swaps in a scene that LoadLevel asked for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		public const float frameTime = 0.02f;
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly List<string> drawn = new List<string>();
		public static bool quit;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Tuple<GameObject, float>> destroys = new List<Tuple<GameObject, float>>();
		internal static string pendingScene;
		internal static Vector3? click;
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		static Vector3? nextClick;
		static HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
		static readonly List<Tuple<MonoBehaviour, IEnumerator, float>> coroutines = new List<Tuple<MonoBehaviour, IEnumerator, float>>();
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();

		// A click at screen point x, y (GUI coordinates, origin top left) in the next frame.
		public static void Click(float x, float y)
		{
			nextClick = new Vector3(x, y, 0);
		}

		// Down in the next frame, up in the one after.
		public static void Press(KeyCode key)
		{
			nextKeys.Add(key);
		}

		public static void Frame()
		{
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			click = nextClick;
			nextClick = null;
			keysUp = keysDown;
			keysDown = nextKeys;
			nextKeys = new HashSet<KeyCode>();

			foreach (MonoBehaviour script in Scripts().Where(s => !s.started).ToArray())
			{
				script.started = true;
				Send(script, "Start");
			}
			foreach (MonoBehaviour script in Scripts().ToArray())
				Send(script, "Update");
			foreach (var routine in coroutines.ToArray())
				if (routine.Item3 <= Time.time && routine.Item1.gameObject.active && coroutines.Remove(routine))
					Resume(routine.Item1, routine.Item2);
			drawn.Clear();
			foreach (MonoBehaviour script in Scripts().ToArray())
				Send(script, "OnGUI");

			foreach (var due in destroys.Where(d => d.Item2 <= Time.time).ToArray())
			{
				destroys.Remove(due);
				Kill(due.Item1);
			}
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				Clear();
				scenes[scene]();
			}
		}

		// A fresh state: no objects, scenes, prefs or input, the clock at 0 and at normal speed.
		public static void Reset()
		{
			Clear();
			scenes.Clear();
			axes.Clear();
			drawn.Clear();
			PlayerPrefs.values.Clear();
			Random.generator = new System.Random(1);
			Time.time = 0;
			Time.timeScale = 1;
			quit = false;
			pendingScene = null;
			nextClick = click = null;
			nextKeys.Clear();
			keysDown.Clear();
			keysUp.Clear();
		}

		static void Clear()
		{
			foreach (GameObject o in objects.ToArray())
				Kill(o);
			destroys.Clear();
			coroutines.Clear();
		}

		// The active objects of the scene; a destroyed one has already left the list. As in Unity,
		// only these are found and get calls.
		internal static IEnumerable<GameObject> Live()
		{
			return objects.Where(o => o.active);
		}

		static IEnumerable<MonoBehaviour> Scripts()
		{
			return Live().SelectMany(o => o.components).OfType<MonoBehaviour>();
		}

		static void Kill(GameObject o)
		{
			if (o.destroyed)
				return;
			for (int i = 0; i < o.transform.childCount; i++)
				Kill(o.transform.GetChild(i).gameObject);
			foreach (Component component in o.components)
			{
				if (o.active)
					Send(component, "OnDisable");
				Send(component, "OnDestroy");
				component.destroyed = true;
			}
			o.destroyed = true;
			objects.Remove(o);
			coroutines.RemoveAll(c => ReferenceEquals(c.Item1.gameObject, o));
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (!routine.MoveNext())
				return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			coroutines.Add(Tuple.Create(owner, routine, Time.time + (wait == null ? 0 : wait.seconds)));
		}

		// Calls a script's message method if it has one; an exception is reported and the game goes
		// on, as Unity's console does.
		internal static void Send(Component target, string message, params object[] args)
		{
			string key = target.GetType().FullName + "." + message;
			MethodInfo method;
			if (!messages.TryGetValue(key, out method))
				messages[key] = method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try
			{
				method.Invoke(target, method.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException);
			}
		}
	}
}
