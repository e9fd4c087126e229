// Stand-in for Unity's Transform (UnityEngine), plain: a real hierarchy with local position, rotation and scale;
// world values go through the parents (scale, then rotation, then position, as Unity).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Transform : Component, IEnumerable {
		internal Vector3 lp, ls = Vector3.one;
		internal Quaternion lr = Quaternion.identity;
		internal Transform p;
		internal readonly List<Transform> kids = new List<Transform>();

		internal Transform() { }

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public Vector3 localEulerAngles { get { return lr.eulerAngles; } set { lr = Quaternion.Euler(value); } }

		public Vector3 position {
			get { return (object)p == null ? lp : p.TransformPoint(lp); }
			set { lp = (object)p == null ? value : p.InverseTransformPoint(value); }
		}
		public Quaternion rotation {
			get { return (object)p == null ? lr : p.rotation * lr; }
			set { lr = (object)p == null ? value : Quaternion.Inverse(p.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return (object)p == null ? ls : Vector3.Scale(p.lossyScale, ls); } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		/// <summary>Setting it keeps the world position, rotation and scale, as Unity.</summary>
		public Transform parent { get { return p; } set { SetParent(value, true); } }
		public Transform root { get { return (object)p == null ? this : p.root; } }
		public void SetParent(Transform parent) { SetParent(parent, true); }
		public void SetParent(Transform parent, bool worldPositionStays) {
			Vector3 wp = position, ws = lossyScale;
			Quaternion wr = rotation;
			if ((object)p != null) p.kids.RemoveAll(k => ReferenceEquals(k, this));
			p = parent;
			if ((object)parent != null) parent.kids.Add(this);
			if (worldPositionStays) {
				position = wp;
				rotation = wr;
				ls = (object)parent == null ? ws : Div(ws, parent.lossyScale);
			}
			EngineLoop.Sync(go);
		}
		public int childCount { get { return kids.Count; } }
		public Transform GetChild(int index) { return kids[index]; }
		/// <summary>A child by name ("a/b" goes down), inactive ones too.</summary>
		public Transform Find(string name) {
			var t = this;
			foreach (var part in name.Split('/')) {
				t = t.kids.Find(k => k.name == part);
				if ((object)t == null) return null;
			}
			return t;
		}
		public IEnumerator GetEnumerator() { return kids.ToArray().GetEnumerator(); }

		public Vector3 TransformPoint(Vector3 v) {
			var r = lp + lr * Vector3.Scale(ls, v);
			return (object)p == null ? r : p.TransformPoint(r);
		}
		public Vector3 InverseTransformPoint(Vector3 v) {
			if ((object)p != null) v = p.InverseTransformPoint(v);
			return Div(Quaternion.Inverse(lr) * (v - lp), ls);
		}
		public Vector3 TransformDirection(Vector3 v) { return rotation * v; }
		public Vector3 InverseTransformDirection(Vector3 v) { return Quaternion.Inverse(rotation) * v; }

		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
		public void Translate(Vector3 translation, Space relativeTo) {
			position += relativeTo == Space.Self ? TransformDirection(translation) : translation;
		}
		public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles, Space.Self); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
		public void Rotate(Vector3 eulerAngles, Space relativeTo) {
			if (relativeTo == Space.Self) lr = lr * Quaternion.Euler(eulerAngles);
			else rotation = Quaternion.Euler(eulerAngles) * rotation;
		}
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition) {
			var d = worldPosition - position;
			if (d.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(d);
		}

		static Vector3 Div(Vector3 a, Vector3 b) {
			return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
		}
	}
}
