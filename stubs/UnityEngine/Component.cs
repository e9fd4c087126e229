// Stand-in for Unity's Component, Behaviour, MonoBehaviour and coroutines (UnityEngine), plain: shortcuts to the
// owning GameObject, the enabled flag, StartCoroutine/StopCoroutine (run by EngineLoop after Update).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Component : Object {
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go?.transform; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Renderer renderer { get { return go.renderer; } }
		public Collider collider { get { return go.collider; } }
		public Camera camera { get { return go.camera; } }
		public Light light { get { return go.light; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public override string name { get { return go.name; } set { go.name = value; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public Component[] GetComponents(Type type) { return go.GetComponents(type); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public Component GetComponentInChildren(Type type) { return go.GetComponentInChildren(type); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }

		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { go.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { go.SendMessage(methodName, value, options); }
	}

	public class Behaviour : Component {
		internal bool _enabled = true, awoken, isOn, started;

		/// <summary>OnEnable/OnDisable run when (enabled && activeInHierarchy) changes.</summary>
		public bool enabled {
			get { return _enabled; }
			set { if (_enabled != value) { _enabled = value; EngineLoop.SyncOne(this); } }
		}
		public bool isActiveAndEnabled { get { return isOn; } }
	}

	public class MonoBehaviour : Behaviour {
		/// <summary>Runs the routine at once up to its first yield; then after each Update as its yields ask
		/// (null: next frame; WaitForSeconds: scaled time; IEnumerator or Coroutine: until it ends).</summary>
		public Coroutine StartCoroutine(IEnumerator routine) {
			if (routine == null) return null;
			if (!go.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = this, root = routine };
			c.stack.Push(routine);
			EngineLoop.coroutines.Add(c);
			EngineLoop.Step(c);
			return c;
		}
		/// <summary>Stops the coroutine started with that same enumerator instance.</summary>
		public void StopCoroutine(IEnumerator routine) {
			foreach (var c in EngineLoop.coroutines) if (ReferenceEquals(c.owner, this) && ReferenceEquals(c.root, routine)) c.done = true;
		}
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
		public void StopAllCoroutines() {
			foreach (var c in EngineLoop.coroutines) if (ReferenceEquals(c.owner, this)) c.done = true;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal IEnumerator root;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		internal double waitUntil;
		internal Coroutine waitFor;
		internal int lastFrame = -1;
		internal Coroutine() { }
	}
}
