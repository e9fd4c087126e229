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
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public override string name { get { return go.name; } set { go.name = value; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
	}

	public class Behaviour : Component {
		internal bool _enabled = true, awoken, isOn, started;

		/// <summary>OnEnable/OnDisable run when (enabled && activeInHierarchy) changes.</summary>
		public bool enabled {
			get { return _enabled; }
			set { if (_enabled != value) { _enabled = value; EngineLoop.SyncOne(this); } }
		}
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
