// Stand-in for Unity's Object (UnityEngine), plain: name, instance id, destroyed objects compare equal to null,
// Destroy (queued to the end of the frame while EngineLoop.Frame runs, at once otherwise), DontDestroyOnLoad (a no-op),
// FindObjectOfType/FindObjectsOfType over the live registry, Instantiate (clones a hierarchy and remaps references).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		static int nextId;
		int id = ++nextId;
		string objName = "";
		internal bool destroyed, dying;

		public virtual string name { get { return objName; } set { objName = value; } }
		public int GetInstanceID() { return id; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		public override int GetHashCode() { return id; }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }

		internal static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) {
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static void Destroy(Object obj) { if (!IsNull(obj)) EngineLoop.Destroy(obj); }
		public static void DontDestroyOnLoad(Object target) { }

		/// <summary>Components (enabled or not) of active objects, or active GameObjects, of that type.</summary>
		public static Object[] FindObjectsOfType(Type type) {
			var r = new List<Object>();
			foreach (var g in EngineLoop.objects.ToArray()) {
				if (!g.activeInHierarchy) continue;
				if (type.IsInstanceOfType(g)) r.Add(g);
				foreach (var c in g.comps) if (type.IsInstanceOfType(c) && !c.destroyed) r.Add(c);
			}
			return r.ToArray();
		}
		public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }
		public static Object FindObjectOfType(Type type) {
			foreach (var g in EngineLoop.objects) {
				if (!g.activeInHierarchy) continue;
				if (type.IsInstanceOfType(g)) return g;
				foreach (var c in g.comps) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			}
			return null;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original); }

		// ---- cloning ----

		static Object Clone(Object original) {
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			// Only a GameObject can be cloned here, and a component throws InvalidCastException.
			// Unity instead clones that component's whole GameObject and returns the clone's
			// matching component.
			var src = (GameObject)original;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var root = CloneTree(src, map);
			root.name = src.name + "(Clone)";
			foreach (var pair in new List<KeyValuePair<object, object>>(map))
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, map, typeof(Component));
			root.transform.lp = src.transform.position;
			root.transform.lr = src.transform.rotation;
			root.transform.ls = src.transform.ls;
			if (src.activeSelf) root.SetActive(true);
			return root;
		}

		static GameObject CloneTree(GameObject g, Dictionary<object, object> map) {
			var n = new GameObject(g.name);
			n.activeSelf_ = false;
			n.tag = g.tag; n.layer = g.layer; n.isStatic = g.isStatic;
			map[g] = n; map[g.transform] = n.transform;
			foreach (var c in g.comps) {
				if (c is Transform) continue;
				var cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.go = n;
				if (c is Behaviour b) ((Behaviour)cc)._enabled = b._enabled;
				n.comps.Add(cc);
				EngineLoop.Register(cc);
				map[c] = cc;
			}
			foreach (var k in g.transform.kids) {
				var kc = CloneTree(k.go, map);
				kc.transform.p = n.transform;
				n.transform.kids.Add(kc.transform);
				kc.transform.lp = k.lp; kc.transform.lr = k.lr; kc.transform.ls = k.ls;
				kc.activeSelf_ = k.go.activeSelf_;
			}
			return n;
		}

		static readonly object Keep = new object();

		/// <summary>Memberwise copy of the fields (public and private) declared below 'stop'; references into the
		/// cloned hierarchy point at the clone's counterparts, arrays and List<> are copied, [Serializable] classes
		/// cloned; other reference fields (dictionaries, delegates, ...) keep the clone's own initial value.</summary>
		static void CopyFields(object s, object d, Dictionary<object, object> map, Type stop) {
			for (var t = s.GetType(); t != null && t != stop && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
					// Private fields are copied here as well. Unity copies only serialized fields
					// (public, or marked SerializeField) and leaves the others at the clone's
					// initial values.
					if (f.IsInitOnly) continue;
					var v = Remap(f.GetValue(s), map);
					if (v != Keep) f.SetValue(d, v);
				}
		}

		static object Remap(object v, Dictionary<object, object> map) {
			if (v == null || v is string || v.GetType().IsValueType) return v;
			if (v is Object o) return map.TryGetValue(o, out var r) ? r : o;
			if (map.TryGetValue(v, out var done)) return done;
			var t = v.GetType();
			if (v is Array a) {
				var na = Array.CreateInstance(t.GetElementType(), a.Length);
				map[v] = na;
				for (int i = 0; i < a.Length; i++) { var e = Remap(a.GetValue(i), map); na.SetValue(e == Keep ? a.GetValue(i) : e, i); }
				return na;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
				var nl = (IList)Activator.CreateInstance(t);
				map[v] = nl;
				foreach (var e in (IList)v) { var x = Remap(e, map); nl.Add(x == Keep ? e : x); }
				return nl;
			}
			if (t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(t)) {
				var c = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
				map[v] = c;
				CopyFields(v, c, map, typeof(object));
				return c;
			}
			return Keep;
		}
	}
}
