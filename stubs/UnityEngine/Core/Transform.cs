// Stand-in for Unity's Transform: parenting, Find by path (making missing children on prefab objects), sibling order, local/world placement.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 lp, ls = Vector3.one;
		Quaternion lr = Quaternion.identity;

		public Transform parent
		{
			get { return _parent; }
			set { SetParent(value); }
		}

		public void SetParent(Transform p) => SetParent(p, true);

		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == null)
				p = null; // a destroyed parent counts as none
			for (var a = p; a != null; a = a._parent)
				if (a == this)
					return;
			if (ReferenceEquals(p, _parent))
				return;
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			Siblings?.Remove(this);
			_parent = p;
			Siblings?.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				ls = p == null ? scale : Div(scale, p.lossyScale);
			}
			PlayerLoop.SyncTree(go);
		}

		List<Transform> Siblings => _parent != null ? _parent.children : go.asset ? null : PlayerLoop.roots;

		/// <summary>
		/// When go.Lenient is true, a missing part of the path makes a new child here, where
		/// Unity's Find gives null; FindChild does the same.
		/// </summary>
		public Transform Find(string name) => Find(name, go.Lenient);

		public Transform FindChild(string name) => Find(name, go.Lenient);

		// A path 'a/b/c' below this; with make, missing children are made (active).
		internal Transform Find(string path, bool make)
		{
			var at = this;
			foreach (var part in path.Split('/'))
			{
				if (part.Length == 0)
					continue;
				var next = at.children.Find(c => c.name == part);
				if (next == null)
				{
					if (!make)
						return null;
					next = new GameObject(part, at.go.asset, false).transform;
					next._parent = at;
					at.children.Add(next);
				}
				at = next;
			}
			return at;
		}

		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public int GetSiblingIndex() => Siblings?.IndexOf(this) ?? 0;
		public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

		public void SetSiblingIndex(int index)
		{
			var s = Siblings;
			if (s == null)
				return;
			s.Remove(this);
			s.Insert(index < 0 ? 0 : index > s.Count ? s.Count : index, this);
		}

		public Vector3 localPosition
		{
			get { return lp; }
			set { lp = value; }
		}

		public Vector3 localScale
		{
			get { return ls; }
			set { ls = value; }
		}

		public Quaternion localRotation
		{
			get { return lr; }
			set { lr = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return lr.eulerAngles; }
			set { lr = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 position
		{
			get { return _parent == null ? lp : _parent.rotation * Mul(_parent.lossyScale, lp) + _parent.position; }
			set { lp = _parent == null ? value : Div(Inverse(_parent.rotation) * (value - _parent.position), _parent.lossyScale); }
		}

		public Quaternion rotation
		{
			get { return _parent == null ? lr : _parent.rotation * lr; }
			set { lr = _parent == null ? value : Inverse(_parent.rotation) * value; }
		}

		Vector3 lossyScale => _parent == null ? ls : Mul(_parent.lossyScale, ls);

		public void Rotate(float xAngle, float yAngle, float zAngle) => lr = lr * Quaternion.Euler(xAngle, yAngle, zAngle);

		internal virtual void CopyFrom(Transform t)
		{
			lp = t.lp;
			lr = t.lr;
			ls = t.ls;
		}

		static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);
		static Vector3 Mul(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
	}
}
