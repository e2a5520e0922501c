// The engine's stand-in: the frame loop that runs the scripts as Unity runs them (OnEnable, Start,
// Update, coroutines, Invoke, timed Destroy), the levels, and Time, Input, Application, Debug and
// Random. The host runs one frame with one call to Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static int frame;
		static double now;
		static bool inFrame, loading;
		static int pendingLevel = -1;

		/// <summary>Set by Application.Quit: the host ends its run.</summary>
		public static bool quit;

		class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float due, repeat;
		}

		/// <summary>Builds level index as its scene would hold it, for Application.LoadLevel.</summary>
		public static void RegisterLevel(int index, Action build)
		{
			levels[index] = build;
		}

		/// <summary>Takes the object and its children out of the level: a prefab to copy from.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.inScene = false;
			objects.Remove(go);
			foreach (var c in go.transform.children)
				Prefab(c.gameObject);
			return go;
		}

		/// <summary>The key reads as pressed during the next frame.</summary>
		public static void PressKey(KeyCode key)
		{
			keys.Add(key);
		}

		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		public static void Frame(float realDelta = 1f / 60f)
		{
			inFrame = true;
			frame++;
			Time.deltaTime = realDelta * Time.timeScale;
			now += Time.deltaTime;
			Time.time = (float)now;
			var live = new List<MonoBehaviour>();
			foreach (var go in objects.ToArray())
				foreach (var c in go.components.ToArray())
					if (c is MonoBehaviour b)
						live.Add(b);
			foreach (var b in live)
				if (Live(b) && !b.started)
				{
					b.started = true;
					// The value Start returns is dropped, so the body of an IEnumerator Start
					// never runs here; Unity runs such a Start as a coroutine.
					Call(b, "Start", null, out object _);
				}
			// Only Start and Update are called each frame; Unity also sends FixedUpdate and
			// LateUpdate, which this loop never calls.
			foreach (var b in live)
				if (Live(b) && b.started)
					Call(b, "Update", null, out object _);
			foreach (var i in invokes.ToArray())
			{
				if (i.owner.destroyed)
					invokes.Remove(i);
				else if (Time.time >= i.due)
				{
					if (i.repeat < 0)
						invokes.Remove(i);
					else
						i.due += i.repeat;
					Call(i.owner, i.method, null, out object _);
				}
			}
			foreach (var c in coroutines.ToArray())
			{
				if (c.done || c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
					coroutines.Remove(c);
				else if (c.until >= 0 ? Time.time >= c.until : frame > c.frame)
					Step(c);
			}
			foreach (var d in destroys.ToArray())
				if (Time.time >= d.Value)
				{
					destroys.Remove(d);
					DestroyNow(d.Key);
				}
			keys.Clear();
			inFrame = false;
			if (pendingLevel >= 0)
				Load();
		}

		static bool Live(MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		internal static void LoadLevel(int index)
		{
			pendingLevel = index;
			if (!inFrame)
				Load();
		}

		static void Load()
		{
			int index = pendingLevel;
			pendingLevel = -1;
			foreach (var go in objects.ToArray())
				if (go.transform.parent is null)
					DestroyNow(go);
			coroutines.Clear();
			invokes.Clear();
			destroys.Clear();
			Application.loadedLevel = index;
			loading = true;
			try
			{
				levels[index]();
			}
			finally
			{
				loading = false;
			}
			foreach (var go in objects.ToArray())
				if (go.transform.parent is null && go.activeInHierarchy)
					Activated(go);
		}

		/// <summary>OnEnable for each live component of the object and its active children.</summary>
		internal static void Activated(GameObject go)
		{
			foreach (var c in go.components.ToArray())
				Enable(c);
			foreach (var child in go.transform.children.ToArray())
				if (child.gameObject.active)
					Activated(child.gameObject);
		}

		internal static void Enable(Component c)
		{
			if (loading || !c.gameObject.inScene || c.destroyed)
				return;
			if (!c.awoken)
			{
				c.awoken = true;
				c.Awake();
			}
			if (c is MonoBehaviour b && b.enabled)
				Call(b, "OnEnable", null, out object _);
		}

		internal static GameObject CopyTree(GameObject original)
		{
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var copies = new List<Component>();
			var root = Copy(original, null, map, copies);
			root.name = original.name + "(Clone)";
			foreach (var c in copies)
				Object.Remap(c, map);
			if (root.activeInHierarchy)
				Activated(root);
			return root;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<object, object> map, List<Component> copies)
		{
			var t = (Transform)original.transform.Clone();
			t.children = new List<Transform>();
			t._parent = parent;
			if (!(parent is null))
				parent.children.Add(t);
			var go = new GameObject(original.name, t) { tag = original.tag, active = original.active };
			map[original] = go;
			map[original.transform] = t;
			foreach (var c in original.components)
			{
				if (c is Transform)
					continue;
				var copy = (Component)c.Clone();
				copy.awoken = false;
				if (copy is MonoBehaviour b)
					b.started = false;
				go.components.Add(copy);
				map[c] = copy;
				copies.Add(copy);
			}
			foreach (var child in original.transform.children)
				Copy(child.gameObject, t, map, copies);
			return go;
		}

		internal static void Destroy(Object obj, float t)
		{
			destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		/// <summary>
		/// Flags and unlinks objects without sending OnDisable or OnDestroy, both of which Unity
		/// sends to a destroyed behaviour.
		/// </summary>
		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			obj.destroyed = true;
			if (obj is GameObject go)
			{
				foreach (var child in go.transform.children.ToArray())
					DestroyNow(child.gameObject);
				foreach (var c in go.components)
					c.destroyed = true;
				if (!(go.transform._parent is null))
					go.transform._parent.children.Remove(go.transform);
				objects.Remove(go);
			}
			else if (obj is Component c)
				c.gameObject.components.Remove(c);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, routine = routine, name = name };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext())
				{
					c.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				c.done = true;
				LogException(e);
				return;
			}
			// Only WaitForSeconds waits by time. Any other yielded value, a Coroutine from
			// StartCoroutine included, resumes on the next frame; Unity holds the caller until
			// that coroutine ends.
			var wait = c.routine.Current as WaitForSeconds;
			c.until = wait == null ? -1f : Time.time + wait.seconds;
			c.frame = frame;
		}

		internal static void StopCoroutine(MonoBehaviour owner, string name)
		{
			foreach (var c in coroutines)
				if (c.owner == owner && c.name == name)
					c.done = true;
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			invokes.Add(new Invocation { owner = owner, method = method, due = Time.time + time, repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			invokes.RemoveAll(i => i.owner == owner && i.method == method);
		}

		/// <summary>
		/// Calls the named method, private ones too, giving value to its one parameter or each
		/// parameter its default. False when the behaviour has no such method.
		/// </summary>
		internal static bool Call(MonoBehaviour b, string name, object value, out object result)
		{
			result = null;
			var type = b.GetType();
			string key = type.FullName + "." + name;
			if (!methods.TryGetValue(key, out MethodInfo m))
			{
				for (var t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (var candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m == null && candidate.Name == name && candidate.GetParameters().Length <= 1)
							m = candidate;
				methods[key] = m;
			}
			if (m == null)
				return false;
			var ps = m.GetParameters();
			var args = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++)
				args[i] = value ?? (ps[i].HasDefaultValue ? ps[i].DefaultValue : null);
			try
			{
				result = m.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				// Only the type and message are printed, without the stack trace Unity logs with
				// an exception.
				LogException(e.InnerException);
			}
			return true;
		}

		static void LogException(Exception e)
		{
			Debug.LogError(e.GetType().Name + ": " + e.Message);
		}

		internal static void Print(string line)
		{
			Console.WriteLine(Time.time.ToString("0.000", CultureInfo.InvariantCulture) + " " + line);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return EngineLoop.keys.Contains(key);
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>At the end of the running frame; at once between frames.</summary>
		public static void LoadLevel(int index)
		{
			EngineLoop.LoadLevel(index);
		}

		public static void Quit()
		{
			EngineLoop.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			EngineLoop.Print(message + "");
		}

		public static void LogWarning(object message)
		{
			EngineLoop.Print("Warning: " + message);
		}

		public static void LogError(object message)
		{
			EngineLoop.Print("Error: " + message);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static void InitState(int seed)
		{
			random = new System.Random(seed);
		}

		/// <summary>The upper bound is left out, unless it is the lower one.</summary>
		public static int Range(int min, int max)
		{
			return max > min ? random.Next(min, max) : min;
		}

		public static float Range(float min, float max)
		{
			// NextDouble stays below 1, so max itself is never returned; Unity's float Range can
			// return max.
			return min + (float)random.NextDouble() * (max - min);
		}

		public static float value { get { return (float)random.NextDouble(); } }
	}
}
