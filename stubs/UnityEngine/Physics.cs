// Stand-in for Unity's physics: rigidbodies, world-axis box colliders, trigger and collision messages, overlap and ray queries.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine {
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public abstract class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;

		// The world-axis box this collider fills.
		internal abstract void GetBox(out Vector3 min, out Vector3 max);

		internal bool Live { get { return this != null && enabled && gameObject.activeInHierarchy; } }
	}

	public class BoxCollider : Collider {
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		/// <summary>
		/// Unlike Unity, whose BoxCollider turns with its transform, this stub's box ignores
		/// rotation and stays aligned with the world axes. Rotation only places the centre, and
		/// lossyScale is applied per axis. Overlap, push-out, OverlapSphere and Raycast all use
		/// this box.
		/// </summary>
		internal override void GetBox(out Vector3 min, out Vector3 max) {
			Vector3 c = transform.TransformPoint(center);
			Vector3 s = Vector3.Scale(size, transform.lossyScale);
			Vector3 h = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f;
			min = c - h;
			max = c + h;
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;
		public float mass = 1, drag = 0, angularDrag = 0.05f;
		public bool isKinematic, useGravity = true;
		// Velocity changes gathered since the last step: per second (Force, Acceleration) and at once.
		Vector3 accel, dv, angAccel, dAngV;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode) { Add(force, mode, ref accel, ref dv); }
		public void AddRelativeForce(Vector3 force) { AddForce(transform.TransformDirection(force), ForceMode.Force); }
		public void AddRelativeForce(Vector3 force, ForceMode mode) { AddForce(transform.TransformDirection(force), mode); }
		public void AddRelativeTorque(Vector3 torque) { AddRelativeTorque(torque, ForceMode.Force); }
		public void AddRelativeTorque(Vector3 torque, ForceMode mode) { Add(transform.TransformDirection(torque), mode, ref angAccel, ref dAngV); }

		void Add(Vector3 f, ForceMode mode, ref Vector3 perSecond, ref Vector3 atOnce) {
			if (mode == ForceMode.Force) perSecond += f / mass;
			else if (mode == ForceMode.Acceleration) perSecond += f;
			else if (mode == ForceMode.Impulse) atOnce += f / mass;
			else atOnce += f;
		}

		internal void Integrate(float dt) {
			if (!isKinematic) {
				velocity += accel * dt + dv;
				if (useGravity) velocity += Physics.gravity * dt;
				velocity *= Mathf.Clamp01(1 - drag * dt);
				angularVelocity += angAccel * dt + dAngV;
				angularVelocity *= Mathf.Clamp01(1 - angularDrag * dt);
				// Unity's default maxAngularVelocity is 7 rad/s.
				if (angularVelocity.sqrMagnitude > 49) angularVelocity = angularVelocity.normalized * 7;
				transform.position += velocity * dt;
				float w = angularVelocity.magnitude;
				if (w > 0) transform.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, angularVelocity / w) * transform.rotation;
			}
			accel = dv = angAccel = dAngV = Vector3.zero;
		}
	}

	public class Collision {
		public GameObject gameObject;
		public Collider collider;
		public Rigidbody rigidbody;
		public Transform transform;
		public Vector3 relativeVelocity;
	}

	public struct RaycastHit {
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }

		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}

	public struct LayerMask {
		public int value;

		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int i) { return new LayerMask { value = i }; }
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		// Boxes this close still touch, so a body resting on the floor keeps one contact.
		const float Skin = 1e-3f;

		class Pair {
			public Collider a, b;
			public bool trigger;
			public override bool Equals(object o) {
				Pair p = (Pair)o;
				return trigger == p.trigger && (ReferenceEquals(a, p.a) && ReferenceEquals(b, p.b) || ReferenceEquals(a, p.b) && ReferenceEquals(b, p.a));
			}
			public override int GetHashCode() { return RuntimeHelpers.GetHashCode(a) ^ RuntimeHelpers.GetHashCode(b) ^ (trigger ? 1 : 0); }
		}

		static HashSet<Pair> contacts = new HashSet<Pair>();

		internal static void Reset() { contacts.Clear(); }

		internal static void Step(float dt) {
			List<Rigidbody> bodies = Host.Live<Rigidbody>();
			foreach (Rigidbody body in bodies) body.Integrate(dt);
			List<Collider> all = Host.Live<Collider>().FindAll(c => c.enabled);
			HashSet<Pair> now = new HashSet<Pair>();
			List<Action> messages = new List<Action>();
			foreach (Rigidbody body in bodies) {
				foreach (Collider c in body.GetComponents<Collider>()) {
					if (!c.enabled) continue;
					foreach (Collider o in all) {
						Vector3 min, max, omin, omax;
						c.GetBox(out min, out max);
						o.GetBox(out omin, out omax);
						if (o.gameObject == body.gameObject || !Overlap(min, max, omin, omax)) continue;
						Rigidbody other = o.GetComponent<Rigidbody>();
						// Colliders on the body's own children move with it.
						if (other == null && Under(o.transform, body.transform)) continue;
						bool trigger = c.isTrigger || o.isTrigger;
						if (!trigger && body.isKinematic && (other == null || other.isKinematic)) continue;
						Pair p = new Pair { a = c, b = o, trigger = trigger };
						if (now.Add(p) && !contacts.Contains(p)) messages.Add(Enter(p, body, other));
						// Only a non-kinematic body against a static or kinematic collider is
						// pushed apart here. Two non-kinematic bodies overlap and pass through
						// each other, unlike Unity, which separates them.
						if (!trigger && !body.isKinematic && (other == null || other.isKinematic)) PushOut(body, min, max, omin, omax);
					}
				}
			}
			// This stub sends only OnTriggerEnter, OnTriggerExit and OnCollisionEnter. Unity also
			// sends OnTriggerStay, OnCollisionStay and OnCollisionExit, which never arrive here.
			foreach (Pair p in contacts)
				if (p.trigger && !now.Contains(p) && p.a.Live && p.b.Live) messages.Add(Exit(p));
			contacts = now;
			foreach (Action m in messages) m();
		}

		static Action Enter(Pair p, Rigidbody body, Rigidbody other) {
			Collider c = p.a, o = p.b;
			if (p.trigger) return () => {
				c.gameObject.SendMessage("OnTriggerEnter", o, SendMessageOptions.DontRequireReceiver);
				o.gameObject.SendMessage("OnTriggerEnter", c, SendMessageOptions.DontRequireReceiver);
			};
			Vector3 rel = body.velocity - (other == null ? Vector3.zero : other.velocity);
			Collision toBody = new Collision { gameObject = o.gameObject, collider = o, rigidbody = other, transform = o.transform, relativeVelocity = rel };
			Collision toOther = new Collision { gameObject = c.gameObject, collider = c, rigidbody = body, transform = c.transform, relativeVelocity = -rel };
			return () => {
				c.gameObject.SendMessage("OnCollisionEnter", toBody, SendMessageOptions.DontRequireReceiver);
				o.gameObject.SendMessage("OnCollisionEnter", toOther, SendMessageOptions.DontRequireReceiver);
			};
		}

		static Action Exit(Pair p) {
			return () => {
				p.a.gameObject.SendMessage("OnTriggerExit", p.b, SendMessageOptions.DontRequireReceiver);
				p.b.gameObject.SendMessage("OnTriggerExit", p.a, SendMessageOptions.DontRequireReceiver);
			};
		}

		static bool Overlap(Vector3 min, Vector3 max, Vector3 omin, Vector3 omax) {
			return min.x <= omax.x + Skin && omin.x <= max.x + Skin && min.y <= omax.y + Skin && omin.y <= max.y + Skin
				&& min.z <= omax.z + Skin && omin.z <= max.z + Skin;
		}

		static bool Under(Transform t, Transform root) {
			for (; t != null; t = t.parent) if (t == root) return true;
			return false;
		}

		// Moves the body out along the axis of least overlap and stops its motion into the other box.
		static void PushOut(Rigidbody body, Vector3 min, Vector3 max, Vector3 omin, Vector3 omax) {
			int axis = 0;
			float best = float.MaxValue, sign = 1;
			for (int i = 0; i < 3; i++) {
				float up = Get(omax, i) - Get(min, i), down = Get(max, i) - Get(omin, i);
				if (Math.Min(up, down) < best) { best = Math.Min(up, down); axis = i; sign = up < down ? 1 : -1; }
			}
			Vector3 n = Vector3.zero;
			Set(ref n, axis, sign);
			if (best > 0) body.transform.position += n * best;
			Vector3 v = body.velocity;
			if (Vector3.Dot(v, n) < 0) { Set(ref v, axis, 0); body.velocity = v; }
		}

		static float Get(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }
		static void Set(ref Vector3 v, int i, float f) { if (i == 0) v.x = f; else if (i == 1) v.y = f; else v.z = f; }

		static List<Collider> Query(int layerMask) {
			return Host.Live<Collider>().FindAll(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0);
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) {
			return Query(layerMask).FindAll(c => {
				Vector3 min, max;
				c.GetBox(out min, out max);
				Vector3 p = new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
				return (p - position).sqrMagnitude <= radius * radius;
			}).ToArray();
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (Collider c in Query(layerMask)) {
				Vector3 min, max;
				c.GetBox(out min, out max);
				float near = float.MinValue, far = float.MaxValue;
				int axis = 0;
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++) {
					float o = Get(ray.origin, i), d = Get(ray.direction, i);
					if (Math.Abs(d) < 1e-12f) { miss = o < Get(min, i) || o > Get(max, i); continue; }
					float t1 = (Get(min, i) - o) / d, t2 = (Get(max, i) - o) / d;
					if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
					if (t1 > near) { near = t1; axis = i; }
					far = Math.Min(far, t2);
					miss = near > far;
				}
				// A ray starting inside a collider does not hit it.
				if (miss || near < 0 || near > maxDistance || found && near >= hitInfo.distance) continue;
				Vector3 n = Vector3.zero;
				Set(ref n, axis, Get(ray.direction, axis) > 0 ? -1 : 1);
				hitInfo = new RaycastHit { point = ray.GetPoint(near), normal = n, distance = near, collider = c };
				found = true;
			}
			return found;
		}
	}
}
