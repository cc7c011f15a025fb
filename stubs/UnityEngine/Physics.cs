// Stand-in for the Unity engine: colliders as world-space boxes, raycasts, simple rigidbody motion, trigger messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		const int DefaultRaycastLayers = ~(1 << 2);
		static readonly Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		internal static readonly Dictionary<long, Collider[]> contacts = new Dictionary<long, Collider[]>();
		internal static GameObject hovered;

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Cast(ray, 0f, out hit, float.PositiveInfinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Cast(ray, 0f, out hit, distance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask) { return Cast(ray, 0f, out hit, distance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			return Cast(new Ray(origin, direction), 0f, out hit, distance, DefaultRaycastLayers);
		}
		// The sphere is approximated by widening every box by the radius.
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hit, float distance)
		{
			return Cast(new Ray(origin, direction), radius, out hit, distance, DefaultRaycastLayers);
		}

		// Nearest enabled collider on an active object whose box the ray enters (not one it starts inside).
		static bool Cast(Ray ray, float radius, out RaycastHit hit, float distance, int layerMask)
		{
			hit = new RaycastHit();
			bool found = false;
			foreach (Collider c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Bounds b = c.bounds;
				b.extents += new Vector3(radius, radius, radius);
				float d;
				if (!b.IntersectRay(ray, out d) || d < 0f || d > distance) continue;
				distance = d;
				found = true;
				hit = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) };
			}
			return found;
		}

		static List<Collider> Colliders()
		{
			List<Collider> l = new List<Collider>();
			foreach (GameObject g in Runtime.gameObjects)
				if (g.activeInHierarchy)
					foreach (Component c in g.comps)
						if (c is Collider && ((Collider)c).enabled) l.Add((Collider)c);
			return l;
		}

		// A collider moves with a Rigidbody on its own object or on an ancestor (a compound collider).
		static bool Moves(Collider c)
		{
			if (c is CharacterController) return true;
			for (Transform t = c.transform; t != null; t = t.parent)
				if (t.GetComponent<Rigidbody>() != null) return true;
			return false;
		}

		static bool Valid(Collider c) { return !c.destroyed && c.enabled && c.go.live && c.go.activeInHierarchy; }

		// One physics step: move rigidbodies, then send trigger (or collision) messages for overlapping boxes
		// where one side has a Rigidbody or CharacterController.
		internal static void Simulate(float dt)
		{
			foreach (GameObject g in Runtime.gameObjects.ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g.comps.ToArray())
						if (c is Rigidbody) ((Rigidbody)c).Integrate(dt, gravity);
			List<Collider> cols = Colliders();
			Bounds[] bounds = cols.ConvertAll(c => c.bounds).ToArray();
			bool[] moving = cols.ConvertAll(Moves).ToArray();
			Dictionary<long, Collider[]> now = new Dictionary<long, Collider[]>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = 0; j < cols.Count && moving[i]; j++)
				{
					Collider a = cols[i], b = cols[j];
					if ((!moving[j] || j > i) && a.go != b.go && bounds[i].Intersects(bounds[j]))
						now[a.id < b.id ? ((long)a.id << 32) | (uint)b.id : ((long)b.id << 32) | (uint)a.id] = new[] { a, b };
				}
			foreach (KeyValuePair<long, Collider[]> p in now)
			{
				Collider a = p.Value[0], b = p.Value[1];
				bool was = contacts.ContainsKey(p.Key);
				// Only trigger pairs get a message every step and an exit message later; a solid
				// pair gets OnCollisionEnter once and no body is stopped or pushed apart, unlike
				// Unity, which also sends OnCollisionStay and OnCollisionExit and resolves the
				// contact.
				if (a.isTrigger || b.isTrigger)
				{
					string m = was ? "OnTriggerStay" : "OnTriggerEnter";
					Runtime.Send(a.go, m, b, true);
					Runtime.Send(b.go, m, a, true);
				}
				else if (!was)
				{
					Runtime.Send(a.go, "OnCollisionEnter", new Collision(b.go), true);
					Runtime.Send(b.go, "OnCollisionEnter", new Collision(a.go), true);
				}
			}
			foreach (KeyValuePair<long, Collider[]> p in contacts)
			{
				Collider a = p.Value[0], b = p.Value[1];
				if (now.ContainsKey(p.Key) || !(a.isTrigger || b.isTrigger) || !Valid(a) || !Valid(b)) continue;
				Runtime.Send(a.go, "OnTriggerExit", b, true);
				Runtime.Send(b.go, "OnTriggerExit", a, true);
			}
			contacts.Clear();
			foreach (KeyValuePair<long, Collider[]> p in now) contacts[p.Key] = p.Value;
		}

		// OnMouseEnter/OnMouseExit for the collider under the mouse, seen from Camera.main.
		internal static void MouseOver()
		{
			Camera cam = Camera.main;
			RaycastHit h;
			GameObject now = cam != null && Raycast(cam.ScreenPointToRay(Input.mousePosition), out h) ? h.collider.gameObject : null;
			if (ReferenceEquals(now, hovered)) return;
			GameObject old = hovered;
			hovered = now;
			if (old != null) Runtime.Send(old, "OnMouseExit", null, false);
			if (now != null) Runtime.Send(now, "OnMouseEnter", null, false);
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; set; }
		public float distance { get; set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	/// <summary>
	/// Holds only the other object, unlike Unity's Collision, which also gives the contacts, the
	/// collider and the relative velocity.
	/// </summary>
	public class Collision
	{
		internal Collision(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; private set; }
	}

	// A collider is the world-space box around its local box; a MeshCollider's local box is the unit cube.
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public virtual Bounds bounds { get { return Box(Vector3.zero, Vector3.one); } }

		internal Bounds Box(Vector3 center, Vector3 size)
		{
			Vector3 lo = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), hi = -lo;
			for (int i = 0; i < 8; i++)
			{
				Vector3 p = transform.TransformPoint(center + new Vector3(
					(i & 1) == 0 ? -size.x / 2 : size.x / 2, (i & 2) == 0 ? -size.y / 2 : size.y / 2, (i & 4) == 0 ? -size.z / 2 : size.z / 2));
				lo = new Vector3(Math.Min(lo.x, p.x), Math.Min(lo.y, p.y), Math.Min(lo.z, p.z));
				hi = new Vector3(Math.Max(hi.x, p.x), Math.Max(hi.y, p.y), Math.Max(hi.z, p.z));
			}
			return new Bounds((lo + hi) / 2f, hi - lo);
		}

		public Vector3 ClosestPointOnBounds(Vector3 p)
		{
			Bounds b = bounds;
			Vector3 lo = b.min, hi = b.max;
			return new Vector3(Math.Max(lo.x, Math.Min(hi.x, p.x)), Math.Max(lo.y, Math.Min(hi.y, p.y)), Math.Max(lo.z, Math.Min(hi.z, p.z)));
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		public override Bounds bounds { get { return Box(center, size); } }
	}

	public class MeshCollider : Collider { }

	public class CharacterController : Collider
	{
		public Vector3 center { get; set; }
		public float height { get; set; } = 2f;
		public float radius { get; set; } = 0.5f;
		public float slopeLimit { get; set; } = 45f;
		public override Bounds bounds { get { return Box(center, new Vector3(2 * radius, Math.Max(height, 2 * radius), 2 * radius)); } }
	}

	// Mass 1, no drag: forces change the velocity, each physics step moves the body.
	public class Rigidbody : Component
	{
		bool asleep;
		Vector3 spin;

		public Vector3 velocity { get; set; }
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(float x, float y, float z, ForceMode mode) { AddForce(new Vector3(x, y, z), mode); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			asleep = false;
			velocity += mode == ForceMode.Force || mode == ForceMode.Acceleration ? force * Time.fixedDeltaTime : force;
		}
		public void AddRelativeForce(Vector3 force) { AddForce(transform.TransformDirection(force)); }
		public void AddRelativeForce(float x, float y, float z) { AddRelativeForce(new Vector3(x, y, z)); }
		public void AddRelativeTorque(float x, float y, float z)
		{
			asleep = false;
			spin += new Vector3(x, y, z) * Time.fixedDeltaTime;
		}
		public void Sleep() { asleep = true; velocity = Vector3.zero; spin = Vector3.zero; }
		public void WakeUp() { asleep = false; }

		internal void Integrate(float dt, Vector3 gravity)
		{
			if (isKinematic || asleep) return;
			if (useGravity) velocity += gravity * dt;
			transform.position += velocity * dt;
			// Spin never slows here, unlike Unity, whose Rigidbody has an angular drag of 0.05 by
			// default.
			if (spin != Vector3.zero) transform.Rotate(spin * (Mathf.Rad2Deg * dt));
		}
	}
}
