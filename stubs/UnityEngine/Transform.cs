// The engine's stand-in: Transform and RectTransform, a tree of positions, rotations and scales.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity's Transform, this one can't be looped over with foreach to reach its children.
	/// </summary>
	public class Transform : Component
	{
		internal Transform _parent;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		Vector3 lossyScale { get { return _parent is null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return _parent is null ? localPosition : _parent.position + _parent.rotation * Vector3.Scale(_parent.lossyScale, localPosition); }
			set
			{
				if (_parent is null)
				{
					localPosition = value;
					return;
				}
				Vector3 p = Quaternion.Inverse(_parent.rotation) * (value - _parent.position), s = _parent.lossyScale;
				localPosition = new Vector3(Divide(p.x, s.x), Divide(p.y, s.y), Divide(p.z, s.z));
			}
		}

		public Quaternion rotation
		{
			get { return _parent is null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent is null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		public Vector3 localEulerAngles { set { localRotation = Quaternion.Euler(value); } }

		public Transform parent { get { return _parent; } set { SetParent(value); } }

		public int childCount { get { return children.Count; } }

		/// <summary>Keeps the world position, rotation and scale.</summary>
		public void SetParent(Transform p)
		{
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			if (!(_parent is null))
				_parent.children.Remove(this);
			_parent = p;
			if (!(p is null))
				p.children.Add(this);
			position = pos;
			rotation = rot;
			Vector3 s = p is null ? Vector3.one : p.lossyScale;
			localScale = new Vector3(Divide(scale.x, s.x), Divide(scale.y, s.y), Divide(scale.z, s.z));
		}

		public Transform FindChild(string name)
		{
			foreach (var c in children)
				if (c.name == name)
					return c;
			return null;
		}

		public void Translate(Vector3 translation, Space relativeTo = Space.Self)
		{
			position = position + (relativeTo == Space.Self ? rotation * translation : translation);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			var q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		static float Divide(float a, float b)
		{
			return b == 0 ? 0 : a / b;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100, 100);

		/// <summary>
		/// Unity measures this from the anchor reference point, so in general it differs from
		/// localPosition.
		/// </summary>
		public Vector3 anchoredPosition3D { get { return localPosition; } set { localPosition = value; } }
	}
}
