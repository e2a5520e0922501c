// The engine's stand-in: Object, the base of every engine object, with Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name = "";

		public virtual string name { get { return _name; } set { _name = value; } }

		public static Object Instantiate(Object original)
		{
			if (original is GameObject go)
				return EngineLoop.CopyTree(go);
			// A component is cloned alone and keeps the original's gameObject; Unity copies the
			// component's whole GameObject and returns the matching copy.
			var copy = original.Clone();
			Remap(copy, new Dictionary<object, object>(ReferenceEqualityComparer.Instance));
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copy = (GameObject)Instantiate(original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>At the frame's end, or t seconds of game time later.</summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			if (!(obj is null))
				EngineLoop.Destroy(obj, t);
		}

		internal Object Clone()
		{
			var o = (Object)MemberwiseClone();
			o.destroyed = false;
			return o;
		}

		/// <summary>
		/// Points the copy's references into the copy, as Unity's serialised copy does: arrays and
		/// collections are copied, and each engine object found in the map is swapped for its copy.
		/// </summary>
		internal static void Remap(object copy, Dictionary<object, object> map)
		{
			for (var t = copy.GetType(); t != typeof(object); t = t.BaseType)
			{
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(copy);
					if (v is Object && map.TryGetValue(v, out object n))
						f.SetValue(copy, n);
					else if (v is Array a)
					{
						a = (Array)a.Clone();
						for (int i = 0; i < a.Length; i++)
							if (a.GetValue(i) is Object e && map.TryGetValue(e, out object m))
								a.SetValue(m, i);
						f.SetValue(copy, a);
					}
					else if (v is ICollection && v.GetType().IsGenericType)
					{
						v = Activator.CreateInstance(v.GetType(), v);
						if (v is IList l)
							for (int i = 0; i < l.Count; i++)
								if (l[i] is Object e && map.TryGetValue(e, out object m))
									l[i] = m;
						f.SetValue(copy, v);
					}
				}
			}
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			if (aNull || bNull)
				return aNull == bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !(o is null) && !o.destroyed;
		}

		public override bool Equals(object o)
		{
			return ReferenceEquals(this, o);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum Space { World, Self }

	/// <summary>
	/// Only these keys, numbered from zero and not with Unity's KeyCode values.
	/// </summary>
	public enum KeyCode { Escape, F1, F3, F8, F9 }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, so AddComponent here adds no required component, as Unity does.
		/// </summary>
		public RequireComponent(Type type) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Method)]
	public class ContextMenu : Attribute
	{
		public ContextMenu(string itemName) { }
	}
}
