// Stand-in for Unity's GameObject (UnityEngine), plain: components, activity in the hierarchy (driving Awake,
// OnEnable and OnDisable), SendMessage by reflection (private methods too) and Find among active objects.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public sealed class GameObject : Object {
		internal readonly List<Component> comps = new List<Component>();
		internal bool activeSelf_ = true;
		readonly Transform tr;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			tr = new Transform { go = this };
			comps.Add(tr);
			EngineLoop.objects.Add(this);
		}

		/// <summary>
		/// Any string is accepted as a tag in this stub, unlike Unity, which throws for a tag that
		/// is not defined in the project's tag list.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public bool isStatic { get; set; }
		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelf_; } }
		public bool activeInHierarchy {
			get { return !destroyed && !dying && activeSelf_ && ((object)tr.p == null || tr.p.go.activeInHierarchy); }
		}
		public void SetActive(bool value) {
			// A destroyed object quietly ignores SetActive here, whereas Unity throws
			// MissingReferenceException when a destroyed GameObject is used.
			if (activeSelf_ == value || destroyed) return;
			activeSelf_ = value;
			EngineLoop.Sync(this);
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() {
			foreach (var c in comps) if (c is T t && !c.destroyed) return t;
			return default(T);
		}
		public Component GetComponent(Type type) {
			foreach (var c in comps) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public Component GetComponent(string type) {
			foreach (var c in comps) if ((c.GetType().Name == type || c.GetType().FullName == type) && !c.destroyed) return c;
			return null;
		}
		public T[] GetComponents<T>() {
			var r = new List<T>();
			foreach (var c in comps) if (c is T t && !c.destroyed) r.Add(t);
			return r.ToArray();
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive) {
			var r = new List<T>();
			Collect(this, includeInactive, r);
			return r.ToArray();
		}
		static void Collect<T>(GameObject g, bool inactive, List<T> r) {
			if (!inactive && !g.activeInHierarchy) return;
			r.AddRange(g.GetComponents<T>());
			foreach (var k in g.tr.kids) Collect(k.go, inactive, r);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		/// <summary>Creates the component; like Unity's serializer its null public array and List<> fields become
		/// empty ones; Awake and OnEnable run at once when the object is active.</summary>
		public Component AddComponent(Type type) {
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				if (f.IsInitOnly || f.GetValue(c) != null) continue;
				var ft = f.FieldType;
				if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
				else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
			}
			comps.Add(c);
			EngineLoop.Register(c);
			if (c is Behaviour b) EngineLoop.SyncOne(b);
			return c;
		}

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		/// <summary>Calls the method (private too) on every script of this object that has it, enabled or not; an
		/// inactive object receives nothing.</summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			bool got = false;
			if (activeInHierarchy)
				foreach (var c in comps.ToArray()) {
					if (!(c is MonoBehaviour) || c.destroyed) continue;
					var mi = Pick(EngineLoop.Named(c.GetType(), methodName), value);
					if (mi == null) continue;
					got = true;
					if (mi.GetParameters().Length == 0) EngineLoop.Call(c, mi);
					else EngineLoop.Call(c, mi, value);
				}
			if (!got && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		static MethodInfo Pick(MethodInfo[] ms, object value) {
			MethodInfo none = null;
			foreach (var m in ms) {
				var ps = m.GetParameters();
				if (ps.Length == 0) { none = none ?? m; continue; }
				var pt = ps[0].ParameterType;
				if (value == null ? !pt.IsValueType : pt.IsInstanceOfType(value)) return m;
			}
			return none;
		}

		/// <summary>The first active object of that name ("a/b" goes down through children).</summary>
		public static GameObject Find(string name) {
			var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
			foreach (var g in EngineLoop.objects.ToArray()) {
				if (g.name != parts[0] || !g.activeInHierarchy) continue;
				if (parts.Length == 1) return g;
				var t = g.tr.Find(parts[1]);
				if ((object)t != null && t.go.activeInHierarchy) return t.go;
			}
			return null;
		}
	}
}
