// Stand-in for the Unity engine: plain physics. Colliders are axis-aligned boxes whose rotation is
// ignored; bodies have a mass of 1 and collide only with colliders that have no Rigidbody.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Collider : Component {
		public bool enabled = true;
		public Vector3 center;

		internal virtual Vector3 half { get { return Vector3.zero; } }
		internal Vector3 min { get { return transform.position + center - half; } }
		internal Vector3 max { get { return transform.position + center + half; } }
		internal bool live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
		// Level geometry and controllers: what bodies and controllers can't pass.
		internal bool solid { get { return live && gameObject.GetComponent<Rigidbody>() == null; } }

		internal Vector3 Closest(Vector3 p) {
			Vector3 lo = min, hi = max;
			return new Vector3(Mathf.Clamp(p.x, lo.x, hi.x), Mathf.Clamp(p.y, lo.y, hi.y), Mathf.Clamp(p.z, lo.z, hi.z));
		}
	}

	public class BoxCollider : Collider {
		public Vector3 size = new Vector3(1, 1, 1);

		internal override Vector3 half { get { return size / 2; } }
	}

	public class CharacterController : Collider {
		public float height = 2, radius = 0.5f;
		public Vector3 velocity { get; private set; }
		public bool isGrounded { get; private set; }

		internal override Vector3 half { get { return new Vector3(radius, height / 2, radius); } }

		// Moves by the motion, less any part that would go into a solid collider outside its own
		// hierarchy; up and down first, then across.
		public void Move(Vector3 motion) {
			const float eps = 0.001f;
			Vector3 start = transform.position, done = Vector3.zero;
			Collider[] colliders = Physics.Colliders();
			foreach (int i in new[] { 1, 0, 2 }) {
				float step = motion[i];
				Vector3 lo = min + done, hi = max + done;
				foreach (Collider c in colliders) {
					if (!c.solid || c.transform.root == transform.root) continue;
					Vector3 clo = c.min, chi = c.max;
					bool across = true;
					for (int j = 0; j < 3; j++)
						if (j != i && (lo[j] >= chi[j] - eps || hi[j] <= clo[j] + eps)) across = false;
					if (!across) continue;
					if (step > 0 && hi[i] <= clo[i] + eps) step = Math.Min(step, Math.Max(0, clo[i] - hi[i]));
					if (step < 0 && lo[i] >= chi[i] - eps) step = Math.Max(step, Math.Min(0, chi[i] - lo[i]));
				}
				if (i == 1) isGrounded = motion.y < 0 && step > motion.y + 1e-6f;
				done[i] = step;
			}
			transform.position = start + done;
			velocity = Time.deltaTime > 0 ? done / Time.deltaTime : Vector3.zero;
		}
	}

	public class Rigidbody : Component {
		public bool isKinematic, useGravity = true, freezeRotation;
		public Vector3 velocity;
		Vector3 spin;
		List<Collider> touching = new List<Collider>();

		/// <summary>
		/// With the mass fixed at 1, Force acts like Acceleration and Impulse like VelocityChange
		/// here, whereas Unity divides Force and Impulse by the body's mass.
		/// </summary>
		static float Scale(ForceMode mode) { return mode == ForceMode.Force || mode == ForceMode.Acceleration ? Time.fixedDeltaTime : 1; }

		public void AddForce(Vector3 force, ForceMode mode) { if (!isKinematic) velocity += force * Scale(mode); }
		/// <summary>
		/// The position is ignored in this stub; Unity also adds the torque that a point away from
		/// the centre of mass produces.
		/// </summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode) { AddForce(force, mode); }
		// Radians per second, as in Unity.
		public void AddTorque(Vector3 torque, ForceMode mode) { if (!isKinematic) spin += torque * Scale(mode); }

		internal override void OnCopy() { touching = new List<Collider>(); }

		// One fixed step: gravity, the move, and the push out of what it came to overlap.
		internal void Step(float dt) {
			if (useGravity) velocity.y -= 9.81f * dt;
			transform.position += velocity * dt;
			// Spin is never slowed in this stub, while Unity reduces it each step by the body's
			// angular drag.
			if (!freezeRotation && spin.magnitude > 0) transform.rotation = Quaternion.AngleAxis(spin.magnitude * dt * 57.29578f, spin) * transform.rotation;
			Collider own = GetComponent<Collider>();
			var now = new List<Collider>();
			if (own && own.enabled) foreach (Collider c in Physics.Colliders()) {
				if (!c.solid || c.transform.root == transform.root) continue;
				Vector3 lo = own.min, hi = own.max, clo = c.min, chi = c.max;
				float depth = float.MaxValue, sign = 0;
				int axis = -1;
				for (int i = 0; i < 3 && axis > -2; i++) {
					float up = chi[i] - lo[i], down = hi[i] - clo[i];
					if (up <= 0 || down <= 0) axis = -2;
					else if (Math.Min(up, down) < depth) { depth = Math.Min(up, down); sign = up < down ? 1 : -1; axis = i; }
				}
				if (axis < 0) continue;
				Vector3 p = transform.position;
				p[axis] += sign * depth;
				transform.position = p;
				if (velocity[axis] * sign < 0) velocity[axis] = 0;
				now.Add(c);
				if (touching.Contains(c)) continue;
				var col = new Collision { contacts = new[] { new ContactPoint { point = c.Closest(own.min + own.half) } } };
				foreach (GameObject g in new[] { gameObject, c.gameObject })
					foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToArray()) m.Send("OnCollisionEnter", col);
			}
			touching = now;
		}
	}

	public class Collision {
		public ContactPoint[] contacts;
	}

	public struct ContactPoint {
		public Vector3 point;
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point, normal;

		// The Rigidbody on the collider's object or a parent.
		public Rigidbody rigidbody {
			get {
				for (Transform t = collider ? collider.transform : null; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody>()) return t.GetComponent<Rigidbody>();
				return null;
			}
		}

		public Transform transform { get { return rigidbody ? rigidbody.transform : collider ? collider.transform : null; } }
	}

	public static class Physics {
		internal static Collider[] Colliders() { return GameObject.All<Collider>(); }

		internal static void Step() {
			foreach (Rigidbody b in GameObject.All<Rigidbody>())
				if (!b.isKinematic && !b.destroyed && b.gameObject.activeInHierarchy) b.Step(Time.fixedDeltaTime);
		}

		// Layer 2, Ignore Raycast, is left out unless a mask asks for it.
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Raycast(ray, out hit, distance, ~(1 << 2)); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask) { return Cast(ray, 0, out hit, distance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask) { return Cast(new Ray(origin, direction), 0, out hit, distance, layerMask); }
		/// <summary>
		/// The sphere is swept as the collider box grown by the radius on every axis, so near a
		/// box's edges and corners this can hit where Unity's sphere would pass by.
		/// </summary>
		public static bool SphereCast(Ray ray, float radius, out RaycastHit hit, float distance, int layerMask) { return Cast(ray, radius, out hit, distance, layerMask); }

		// The nearest live collider in the mask that the ray, or the sphere swept along it, enters
		// within the distance; a collider that holds the start is not hit.
		static bool Cast(Ray ray, float radius, out RaycastHit hit, float distance, int layerMask) {
			hit = new RaycastHit();
			Vector3 r = new Vector3(radius, radius, radius);
			foreach (Collider c in Colliders()) {
				if (!c.live || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float t;
				int axis;
				if (!Enter(ray, c.min - r, c.max + r, out t, out axis) || t > distance) continue;
				distance = t;
				hit.collider = c;
				hit.normal = Vector3.zero;
				hit.normal[axis] = ray.direction[axis] > 0 ? -1 : 1;
				hit.point = c.Closest(ray.origin + ray.direction * t);
			}
			return hit.collider != null;
		}

		internal static bool Enter(Ray ray, Vector3 lo, Vector3 hi, out float t, out int axis) {
			float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
			axis = 0;
			for (int i = 0; i < 3; i++) {
				float o = ray.origin[i], d = ray.direction[i];
				if (Math.Abs(d) < 1e-8f) {
					if (o < lo[i] || o > hi[i]) exit = float.NegativeInfinity;
					continue;
				}
				float a = (lo[i] - o) / d, b = (hi[i] - o) / d;
				if (Math.Min(a, b) > enter) { enter = Math.Min(a, b); axis = i; }
				exit = Math.Min(exit, Math.Max(a, b));
			}
			t = enter;
			return enter > 0 && enter <= exit;
		}
	}
}
