// Stand-in for Unity's player loop and Time (UnityEngine), plain: registries of live objects, the life cycle
// (Awake, OnEnable, Start, Update, FixedUpdate, LateUpdate, OnDisable, OnDestroy, OnApplicationQuit) called by
// reflection, coroutines, delayed destroys and the physics step. Driven by the start program through EngineLoop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	/// <summary>Stand-in only: Unity's player loop, driven by the start program (frames of FixedStep unscaled seconds).</summary>
	public static class EngineLoop {
		public const float FixedStep = 1f / 60f;

		internal static bool inFrame;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Rigidbody> bodies = new List<Rigidbody>();
		internal static readonly List<Collider> colliders = new List<Collider>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static double fixedAcc;

		/// <summary>One frame: pending Start, FixedUpdate + physics for the scaled time gathered, Update,
		/// coroutines, LateUpdate, then the destroys asked for during the frame.</summary>
		public static void Frame() {
			inFrame = true;
			try {
				Time.frameCount++;
				// Each frame here lasts exactly FixedStep unscaled seconds, whatever real time
				// passes. Unity instead measures frame times from the clock.
				Time.udt = FixedStep;
				Time.dt = FixedStep * Time.timeScale;
				Time.t += Time.dt;
				foreach (var b in behaviours.ToArray())
					if (b.isOn && !b.started) StartOne(b);
				fixedAcc += Time.dt;
				while (Time.fixedDeltaTime > 0 && fixedAcc >= Time.fixedDeltaTime - 1e-6) {
					fixedAcc -= Time.fixedDeltaTime;
					Time.inFixed = true;
					try {
						Pass(m => m.FixedUpdate);
						Physics.Step(Time.fixedDeltaTime);
					} finally { Time.inFixed = false; }
				}
				Pass(m => m.Update);
				RunCoroutines();
				Pass(m => m.LateUpdate);
				while (destroyQueue.Count > 0) {
					var q = destroyQueue.ToArray();
					destroyQueue.Clear();
					foreach (var o in q) DestroyNow(o);
				}
				Compact();
			} finally { inFrame = false; }
		}

		/// <summary>Frame() until that much unscaled time has passed.</summary>
		public static void RunSeconds(float seconds) {
			int n = (int)Math.Ceiling(seconds / FixedStep - 1e-4);
			for (int i = 0; i < n; i++) Frame();
		}

		/// <summary>OnApplicationQuit on every live behaviour that has had its Awake (what closing the app does).</summary>
		public static void Quit() {
			foreach (var b in behaviours.ToArray())
				if (!b.destroyed && b.awoken) Call(b, M(b.GetType()).OnApplicationQuit);
		}

		/// <summary>Destroys every object (DontDestroyOnLoad ones too; OnDisable and OnDestroy run), clears all
		/// pending work, resets Time.timeScale to 1 and Input.acceleration.</summary>
		public static void UnloadScene() {
			for (int round = 0; round < 5; round++) {
				var live = objects.FindAll(g => !g.destroyed && (object)g.transform.p == null);
				if (live.Count == 0) break;
				foreach (var g in live) DestroyNow(g);
			}
			objects.Clear(); behaviours.Clear(); bodies.Clear(); colliders.Clear();
			coroutines.Clear(); destroyQueue.Clear(); Physics.overlaps.Clear();
			fixedAcc = 0;
			Time.timeScale = 1;
			Input.acceleration = Vector3.zero;
		}

		// ---- life cycle ----

		internal sealed class Methods {
			public MethodInfo Awake, OnEnable, OnDisable, Start, Update, FixedUpdate, LateUpdate, OnApplicationQuit, OnDestroy;
		}
		static readonly Dictionary<Type, Methods> cache = new Dictionary<Type, Methods>();
		static readonly Dictionary<(Type, string), MethodInfo[]> msgCache = new Dictionary<(Type, string), MethodInfo[]>();

		internal static Methods M(Type t) {
			if (!cache.TryGetValue(t, out var m)) {
				m = new Methods {
					Awake = Find(t, "Awake"), OnEnable = Find(t, "OnEnable"), OnDisable = Find(t, "OnDisable"),
					Start = Find(t, "Start"), Update = Find(t, "Update"), FixedUpdate = Find(t, "FixedUpdate"),
					LateUpdate = Find(t, "LateUpdate"), OnApplicationQuit = Find(t, "OnApplicationQuit"), OnDestroy = Find(t, "OnDestroy")
				};
				cache[t] = m;
			}
			return m;
		}

		static MethodInfo Find(Type t, string name) {
			foreach (var mi in Named(t, name)) if (mi.GetParameters().Length == 0) return mi;
			return null;
		}

		/// <summary>Instance methods of that name with at most one parameter, private ones and base classes' too.</summary>
		internal static MethodInfo[] Named(Type t, string name) {
			if (msgCache.TryGetValue((t, name), out var r)) return r;
			var list = new List<MethodInfo>();
			for (var x = t; x != null && x != typeof(MonoBehaviour) && x != typeof(object); x = x.BaseType)
				foreach (var mi in x.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (mi.Name == name && mi.GetParameters().Length <= 1 && !list.Exists(o => o.GetBaseDefinition() == mi.GetBaseDefinition()))
						list.Add(mi);
			return msgCache[(t, name)] = list.ToArray();
		}

		/// <summary>Calls a game method; an exception is logged to standard error and the loop carries on, as Unity does.</summary>
		internal static object Call(object target, MethodInfo m, params object[] args) {
			if (m == null) return null;
			try {
				var r = m.Invoke(target, args.Length == 0 ? null : args);
				if (r is IEnumerator e && target is MonoBehaviour mb) mb.StartCoroutine(e);
				return r;
			} catch (Exception e) {
				Report(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
				return null;
			}
		}

		internal static void Report(Exception e) {
			string top = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
			Console.Error.WriteLine(e.GetType().FullName + ": " + e.Message + (top.Length > 0 ? "\n  " + top : ""));
		}

		static void StartOne(Behaviour b) {
			b.started = true;
			if (b is MonoBehaviour) Call(b, M(b.GetType()).Start);
		}

		static void Pass(Func<Methods, MethodInfo> pick) {
			foreach (var b in behaviours.ToArray()) {
				if (!b.isOn) continue;
				var mi = pick(M(b.GetType()));
				if (mi == null) continue;
				if (!b.started) { StartOne(b); if (!b.isOn) continue; }
				Call(b, mi);
			}
		}

		/// <summary>Brings every behaviour of g and below in line with (enabled && activeInHierarchy), in hierarchy order.</summary>
		internal static void Sync(GameObject g) {
			if (g.destroyed) return;
			foreach (var c in g.comps.ToArray()) if (c is Behaviour b) SyncOne(b);
			foreach (var k in g.transform.kids.ToArray()) Sync(k.go);
		}

		internal static void SyncOne(Behaviour b) {
			if (b.destroyed) return;
			var mb = b as MonoBehaviour;
			if (!b.awoken && !b.dying && b.go.activeInHierarchy) {
				b.awoken = true;
				if (mb != null) Call(b, M(b.GetType()).Awake);
			}
			bool should = b._enabled && !b.dying && !b.destroyed && b.go.activeInHierarchy;
			if (should && !b.isOn) {
				b.isOn = true;
				if (mb != null) Call(b, M(b.GetType()).OnEnable);
			} else if (!should && b.isOn) {
				b.isOn = false;
				if (mb != null) {
					if (b.dying || !b.go.activeInHierarchy) mb.StopAllCoroutines();
					Call(b, M(b.GetType()).OnDisable);
				}
			}
		}

		internal static void Register(Component c) {
			if (c is MonoBehaviour mb) behaviours.Add(mb);
			else if (c is Rigidbody rb) bodies.Add(rb);
			else if (c is Collider col) colliders.Add(col);
		}

		static void Compact() {
			objects.RemoveAll(o => o.destroyed);
			behaviours.RemoveAll(o => o.destroyed);
			bodies.RemoveAll(o => o.destroyed);
			colliders.RemoveAll(o => o.destroyed);
			coroutines.RemoveAll(c => c.done);
		}

		// ---- destroy ----

		internal static void Destroy(Object o) {
			// During Frame the destroy waits until after LateUpdate. Between frames, when the
			// start program drives the loop, the object goes at once. Unity's Destroy always waits
			// until after the current Update loop.
			if (inFrame) { if (!o.dying && !destroyQueue.Exists(x => ReferenceEquals(x, o))) destroyQueue.Add(o); } else DestroyNow(o);
		}

		internal static void DestroyNow(Object o) {
			if (o.destroyed || o.dying) return;
			if (o is GameObject g) {
				g.dying = true;
				Sync(g);
				CallOnDestroy(g);
				Finish(g);
				var p = g.transform.p;
				if ((object)p != null) { p.kids.RemoveAll(k => ReferenceEquals(k, g.transform)); g.transform.p = null; }
			} else if (o is Transform) {
				Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
			} else if (o is Component c) {
				c.dying = true;
				if (c is Behaviour b) {
					SyncOne(b);
					if (c is MonoBehaviour mb) { mb.StopAllCoroutines(); if (b.awoken) Call(b, M(b.GetType()).OnDestroy); }
				}
				c.go.comps.RemoveAll(x => ReferenceEquals(x, c));
				c.destroyed = true;
			} else o.destroyed = true;
		}

		static void CallOnDestroy(GameObject g) {
			foreach (var c in g.comps.ToArray())
				if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) { mb.StopAllCoroutines(); Call(mb, M(mb.GetType()).OnDestroy); }
			foreach (var k in g.transform.kids.ToArray()) CallOnDestroy(k.go);
		}

		static void Finish(GameObject g) {
			g.destroyed = true;
			foreach (var c in g.comps) c.destroyed = true;
			foreach (var k in g.transform.kids.ToArray()) Finish(k.go);
		}

		// ---- coroutines ----

		static void RunCoroutines() {
			foreach (var c in coroutines.ToArray()) {
				if (c.done) continue;
				if (c.owner.destroyed) { c.done = true; continue; }
				if (c.lastFrame == Time.frameCount || Time.t + 1e-5 < c.waitUntil) continue;
				if (c.waitFor != null && !c.waitFor.done) continue;
				c.waitFor = null;
				Step(c);
			}
			coroutines.RemoveAll(c => c.done);
		}

		/// <summary>Runs the coroutine to its next yield; nested IEnumerators run inside it.</summary>
		internal static void Step(Coroutine c) {
			c.lastFrame = Time.frameCount;
			c.waitUntil = 0;
			while (!c.done) {
				var e = c.stack.Peek();
				bool moved;
				try { moved = e.MoveNext(); } catch (Exception ex) { Report(ex); c.done = true; return; }
				if (c.done) return;
				if (!moved) {
					c.stack.Pop();
					if (c.stack.Count == 0) c.done = true;
					continue;
				}
				var y = e.Current;
				if (y is WaitForSeconds w) { c.waitUntil = Time.t + w.seconds; return; }
				if (y is IEnumerator n) { c.stack.Push(n); continue; }
				if (y is Coroutine o) { if (!o.done) { c.waitFor = o; return; } continue; }
				return;
			}
		}
	}

	/// <summary>Stand-in for Unity's Time: frames of EngineLoop.FixedStep unscaled seconds.</summary>
	public static class Time {
		static float scale = 1f;
		internal static double t;
		internal static float dt, udt;
		internal static bool inFixed;

		public static float timeScale { get { return scale; } set { scale = value < 0 ? 0 : value; } }
		public static float deltaTime { get { return inFixed ? fixedDeltaTime : dt; } }
		public static float unscaledDeltaTime { get { return udt; } }
		/// <summary>
		/// Returns the plain scaled delta of the current frame, unlike Unity, which smooths
		/// deltaTime over recent frames.
		/// </summary>
		public static float smoothDeltaTime { get { return dt; } }
		/// <summary>
		/// Fixed at FixedStep (1/60 s) and read-only in this stub, unlike Unity, where
		/// fixedDeltaTime defaults to 0.02 seconds and can be set by the game.
		/// </summary>
		public static float fixedDeltaTime { get; } = EngineLoop.FixedStep;
		public static int frameCount { get; internal set; }
	}
}
