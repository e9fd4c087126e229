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

		public Vector3 position {
			get { return (object)p == null ? lp : p.TransformPoint(lp); }
			set { lp = (object)p == null ? value : p.InverseTransformPoint(value); }
		}
		public Quaternion rotation {
			get { return (object)p == null ? lr : p.rotation * lr; }
			set { lr = (object)p == null ? value : Quaternion.Inverse(p.rotation) * value; }
		}
		/// <summary>
		/// Get-only in this stub; Unity's Transform.eulerAngles can also be set.
		/// </summary>
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 lossyScale { get { return (object)p == null ? ls : Vector3.Scale(p.lossyScale, ls); } }
		/// <summary>
		/// Get-only here, as is forward; in Unity, setting right or forward turns the transform.
		/// </summary>
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		/// <summary>Setting it keeps the world position, rotation and scale, as Unity.</summary>
		public Transform parent {
			get { return p; }
			set {
				Vector3 wp = position, ws = lossyScale;
				Quaternion wr = rotation;
				if ((object)p != null) p.kids.RemoveAll(k => ReferenceEquals(k, this));
				p = value;
				if ((object)value != null) value.kids.Add(this);
				position = wp;
				rotation = wr;
				ls = (object)value == null ? ws : Div(ws, value.lossyScale);
				EngineLoop.Sync(go);
			}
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

		public void Translate(Vector3 translation) { position += TransformDirection(translation); }
		public void Rotate(Vector3 eulerAngles) { lr = lr * Quaternion.Euler(eulerAngles); }

		static Vector3 Div(Vector3 a, Vector3 b) {
			return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
		}
	}
}
