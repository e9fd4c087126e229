// Stand-in for Unity's physics (UnityEngine: Physics, Rigidbody, Collider, BoxCollider, WheelCollider, Collision,
// Bounds), plain: bodies move by their velocity, fall and rest on the ground plane y = 0; colliders are axis-aligned
// boxes; a pair beginning to overlap, one of them on a rigidbody, gets OnTriggerEnter or OnCollisionEnter. No contact response.
using System.Collections.Generic;

namespace UnityEngine {

	public static class Physics {
		/// <summary>
		/// Read-only in this stub; in Unity, Physics.gravity can also be set.
		/// </summary>
		public static Vector3 gravity { get; } = new Vector3(0, -9.81f, 0);
		internal static HashSet<(int, int)> overlaps = new HashSet<(int, int)>();

		/// <summary>One fixed step: integrate the non-kinematic bodies, then send the enter messages.</summary>
		internal static void Step(float dt) {
			foreach (var rb in EngineLoop.bodies.ToArray()) {
				if (rb.destroyed || rb.isKinematic || !rb.go.activeInHierarchy) continue;
				if (rb.useGravity) rb.velocity += gravity * dt;
				var pos = rb.transform.position + rb.velocity * dt;
				if (pos.y < 0) { pos.y = 0; if (rb.velocity.y < 0) rb.velocity.y = 0; }
				rb.transform.position = pos;
				if (rb.angularVelocity.magnitude > rb.maxAngularVelocity) rb.angularVelocity = rb.angularVelocity.normalized * rb.maxAngularVelocity;
				float w = rb.angularVelocity.magnitude;
				if (w > 1e-6f) rb.transform.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, rb.angularVelocity / w) * rb.transform.rotation;
			}
			var cols = EngineLoop.colliders.FindAll(c => !c.destroyed && c.enabled && !(c is WheelCollider) && c.go.activeInHierarchy);
			int n = cols.Count;
			var rbs = new Rigidbody[n];
			var bs = new Bounds[n];
			for (int i = 0; i < n; i++) { rbs[i] = cols[i].attachedRigidbody; bs[i] = cols[i].bounds; }
			var now = new HashSet<(int, int)>();
			var enter = new List<(Collider, Collider)>();
			for (int i = 0; i < n; i++) {
				if ((object)rbs[i] == null) continue;
				for (int j = 0; j < n; j++) {
					if (j == i || ((object)rbs[j] != null && j < i) || ReferenceEquals(rbs[i], rbs[j]) || !bs[i].Intersects(bs[j])) continue;
					int a = cols[i].GetInstanceID(), b = cols[j].GetInstanceID();
					var key = a < b ? (a, b) : (b, a);
					if (now.Add(key) && !overlaps.Contains(key)) enter.Add((cols[i], cols[j]));
				}
			}
			overlaps = now;
			foreach (var (x, y) in enter) {
				bool trigger = x.isTrigger || y.isTrigger;
				Deliver(x, y, trigger);
				Deliver(y, x, trigger);
			}
		}

		static void Deliver(Collider self, Collider other, bool trigger) {
			if (self.destroyed || other.destroyed) return;
			var rb = self.attachedRigidbody;
			var targets = new List<GameObject> { self.go };
			if ((object)rb != null && !ReferenceEquals(rb.go, self.go)) targets.Add(rb.go);
			object arg = trigger ? (object)other : new Collision(other, other.attachedRigidbody);
			foreach (var g in targets) {
				if (!g.activeInHierarchy) continue;
				foreach (var c in g.comps.ToArray()) {
					if (!(c is MonoBehaviour) || c.destroyed) continue;
					// Only a handler with exactly one parameter is called here; Unity also calls
					// OnTriggerEnter or OnCollisionEnter declared with no parameter.
					foreach (var m in EngineLoop.Named(c.GetType(), trigger ? "OnTriggerEnter" : "OnCollisionEnter"))
						if (m.GetParameters().Length == 1) { EngineLoop.Call(c, m, arg); break; }
				}
			}
		}
	}

	public class Rigidbody : Component {
		public float mass = 1f, maxAngularVelocity = 7f;
		public bool useGravity = true, isKinematic;
		public Vector3 velocity, angularVelocity;

		public void AddForce(Vector3 force) { if (!isKinematic) velocity += force * (Time.fixedDeltaTime / mass); }
		/// <summary>
		/// The torque is divided by mass in this stub, whereas Unity divides it by the body's
		/// inertia tensor.
		/// </summary>
		public void AddTorque(Vector3 torque) { if (!isKinematic) angularVelocity += torque * (Time.fixedDeltaTime / mass); }
	}

	public class Collider : Component {
		public bool isTrigger;
		public bool enabled = true;
		/// <summary>The Rigidbody on this object or the nearest parent.</summary>
		public Rigidbody attachedRigidbody {
			get {
				for (var t = transform; (object)t != null; t = t.p) { var rb = t.go.GetComponent<Rigidbody>(); if ((object)rb != null) return rb; }
				return null;
			}
		}
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	/// <summary>Axis aligned at the transform position (plus center), rotation ignored; sizes scaled by lossyScale.</summary>
	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public override Bounds bounds {
			get {
				var s = transform.lossyScale;
				var abs = new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
				return new Bounds(transform.position + Vector3.Scale(center, s), Vector3.Scale(size, abs));
			}
		}
	}

	/// <summary>Holds the wheel values the game sets; takes no part in overlaps.</summary>
	public class WheelCollider : Collider {
		public float brakeTorque, steerAngle;
	}

	public class Collision {
		internal Collision(Collider other, Rigidbody otherBody) { collider = other; rigidbody = otherBody; }
		public Collider collider { get; private set; }
		public Rigidbody rigidbody { get; private set; }
		public GameObject gameObject { get { return (object)rigidbody != null ? rigidbody.gameObject : collider.gameObject; } }
	}

	public struct Bounds {
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 extents { get { return size * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
		public bool Intersects(Bounds b) {
			Vector3 a0 = min, a1 = max, b0 = b.min, b1 = b.max;
			return a0.x <= b1.x && a1.x >= b0.x && a0.y <= b1.y && a1.y >= b0.y && a0.z <= b1.z && a1.z >= b0.z;
		}
	}
}
