// The engine's stand-in: GameObject, a named, tagged holder of components in the running level.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool inScene = true;
		public string tag = "Untagged";

		public Transform transform { get; internal set; }

		public GameObject(string name) : this(name, new Type[0]) { }

		/// <summary>A RectTransform among the types takes the Transform's place, as in a UI object.</summary>
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			bool rect = components != null && Array.IndexOf(components, typeof(RectTransform)) >= 0;
			Attach(rect ? new RectTransform() : new Transform());
			EngineLoop.objects.Add(this);
			if (components != null)
				foreach (var t in components)
					if (t != typeof(RectTransform))
						AddComponent(t);
		}

		internal GameObject(string name, Transform transform)
		{
			this.name = name;
			Attach(transform);
			EngineLoop.objects.Add(this);
		}

		void Attach(Transform t)
		{
			transform = t;
			t.gameObject = this;
			components.Add(t);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			// Going inactive sends no OnDisable here; Unity sends it to each enabled behaviour
			// that leaves the hierarchy.
			active = value;
			if (activeInHierarchy)
				EngineLoop.Activated(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy)
				EngineLoop.Enable(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (var c in components)
				if (c is T t)
					return t;
			return default(T);
		}

		public T GetComponentInChildren<T>()
		{
			var all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : default(T);
		}

		/// <summary>This object and its children, depth first, leaving out inactive ones.</summary>
		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found)
		{
			if (!activeInHierarchy)
				return;
			foreach (var c in components)
				if (c is T t)
					found.Add(t);
			foreach (var child in transform.children)
				child.gameObject.Collect(found);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		/// <summary>Calls the method of that name, private ones too, on each MonoBehaviour here.</summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (var c in components.ToArray())
				if (c is MonoBehaviour b && EngineLoop.Call(b, methodName, value, out object _))
					received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// A name with slashes is compared whole here; Unity reads it as a path down the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (var go in EngineLoop.objects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			foreach (var go in EngineLoop.objects)
				if (go.tag == tag && go.activeInHierarchy)
					return go;
			return null;
		}
	}
}
