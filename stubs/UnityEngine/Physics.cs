// A plain stand-in for Unity's physics, written for the scripts in src/; not Unity's own code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Gives rays, boxes, spheres, raycasts, sphere overlaps, gravity and trigger-enter messages,
	/// which Host runs once per fixed step. Bodies move by velocity alone and stop only when
	/// falling onto still, solid colliders. There is no other collision response, no OnCollision
	/// message and no OnTriggerStay or OnTriggerExit, all of which Unity has.
	/// </summary>
	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform => collider == null ? null : collider.transform;
	}

	/// <summary>
	/// useGravity defaults to false here, while Unity's Rigidbody falls by default.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		/// <summary>Divides the force of AddForce; the prefab sets it as the inspector would.</summary>
		public float mass = 1;
		/// <summary>Host side: set where the prefab falls.</summary>
		public bool useGravity;
		internal Vector3 torque;

		public void AddForce(Vector3 force)
		{
			if (!isKinematic) velocity = velocity + force * (Time.fixedDeltaTime / mass);
		}

		/// <summary>
		/// Torque only accumulates: nothing here turns a body, unlike Unity.
		/// </summary>
		public void AddTorque(Vector3 t) => torque = torque + t;
	}

	public abstract class Collider : Component
	{
		public bool enabled = true;
		/// <summary>Host side: a trigger reports overlaps instead of stopping falling bodies.</summary>
		public bool isTrigger;

		/// <summary>
		/// The shape sits at the transform's position, with no center offset like the one Unity's
		/// box and sphere colliders have.
		/// </summary>
		internal Vector3 centre => transform.position;
		internal Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					var rb = t.gameObject.GetComponent<Rigidbody>();
					if (rb != null) return rb;
				}
				return null;
			}
		}

		/// <summary>The point of the shape nearest to p (p itself when inside).</summary>
		internal abstract Vector3 Closest(Vector3 p);
		/// <summary>Distance along the ray to where it enters the shape, or -1.</summary>
		internal abstract float Enter(Vector3 origin, Vector3 direction);
		internal abstract void Bounds(out Vector3 min, out Vector3 max);
		internal bool Contains(Vector3 p) => Vector3.Distance(Closest(p), p) < 1e-5f;
		internal bool live => enabled && gameObject.activeInHierarchy;
	}

	public class BoxCollider : Collider
	{
		/// <summary>Host side: the box's size before the transform's scale.</summary>
		public Vector3 size = new Vector3(1, 1, 1);

		Vector3 half => Vector3.Scale(size, transform.lossyScale) * 0.5f;
		Vector3 ToLocal(Vector3 p) => Quaternion.Mul(transform.rotation.inverse, p - centre);

		internal override Vector3 Closest(Vector3 p)
		{
			Vector3 l = ToLocal(p), h = half;
			l = new Vector3(Mathf.Clamp(l.x, -h.x, h.x), Mathf.Clamp(l.y, -h.y, h.y), Mathf.Clamp(l.z, -h.z, h.z));
			return centre + Quaternion.Mul(transform.rotation, l);
		}

		internal override float Enter(Vector3 origin, Vector3 direction)
		{
			Vector3 o = ToLocal(origin), d = Quaternion.Mul(transform.rotation.inverse, direction), h = half;
			float near = 0, far = float.MaxValue;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { Math.Abs(h.x), Math.Abs(h.y), Math.Abs(h.z) };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-9f)
				{
					if (Math.Abs(os[i]) > hs[i]) return -1;
					continue;
				}
				float a = (-hs[i] - os[i]) / ds[i], b = (hs[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			return near <= far ? near : -1;
		}

		internal override void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 h = half, c = centre;
			min = max = c;
			for (int i = 0; i < 8; i++)
			{
				Vector3 corner = c + Quaternion.Mul(transform.rotation, new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
				min = new Vector3(Math.Min(min.x, corner.x), Math.Min(min.y, corner.y), Math.Min(min.z, corner.z));
				max = new Vector3(Math.Max(max.x, corner.x), Math.Max(max.y, corner.y), Math.Max(max.z, corner.z));
			}
		}
	}

	public class SphereCollider : Collider
	{
		/// <summary>Host side: the radius before the transform's scale.</summary>
		public float radius = 0.5f;

		internal float worldRadius
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			}
		}

		internal override Vector3 Closest(Vector3 p)
		{
			Vector3 d = p - centre;
			return d.magnitude <= worldRadius ? p : centre + d.normalized * worldRadius;
		}

		internal override float Enter(Vector3 origin, Vector3 direction)
		{
			Vector3 oc = origin - centre;
			float b = Vector3.Dot(oc, direction), c = Vector3.Dot(oc, oc) - worldRadius * worldRadius;
			float disc = b * b - c;
			if (disc < 0) return -1;
			float t = -b - (float)Math.Sqrt(disc);
			return t >= 0 ? t : (-b + Math.Sqrt(disc) >= 0 ? 0 : -1);
		}

		internal override void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 r = new Vector3(1, 1, 1) * worldRadius;
			min = centre - r;
			max = centre + r;
		}
	}

	public static class Physics
	{
		/// <summary>Every layer but 2, "Ignore Raycast", as in Unity.</summary>
		internal const int DefaultRaycastLayers = ~(1 << 2);

		internal static IEnumerable<Collider> Colliders()
		{
			foreach (var go in Host.Objects())
				foreach (var c in go.components)
					if (c is Collider col && col.live) yield return col;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, LayerMask layerMask)
		{
			hitInfo = new RaycastHit();
			direction = direction.normalized;
			float best = maxDistance;
			foreach (var c in Colliders())
			{
				if ((layerMask.value & (1 << c.gameObject.layer)) == 0 || c.Contains(origin)) continue;
				float t = c.Enter(origin, direction);
				if (t >= 0 && t <= best)
				{
					best = t;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) =>
			Raycast(ray.origin, ray.direction, out hitInfo, float.MaxValue, DefaultRaycastLayers);

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			var found = new List<Collider>();
			foreach (var c in Colliders())
				if (Vector3.Distance(c.Closest(position), position) <= radius) found.Add(c);
			return found.ToArray();
		}

		internal static bool Overlap(Collider a, Collider b)
		{
			a.Bounds(out Vector3 amin, out Vector3 amax);
			b.Bounds(out Vector3 bmin, out Vector3 bmax);
			if (amin.x >= bmax.x || bmin.x >= amax.x || amin.y >= bmax.y || bmin.y >= amax.y || amin.z >= bmax.z || bmin.z >= amax.z)
				return false;
			if (a is SphereCollider sa) return Vector3.Distance(b.Closest(sa.centre), sa.centre) < sa.worldRadius;
			if (b is SphereCollider sb) return Vector3.Distance(a.Closest(sb.centre), sb.centre) < sb.worldRadius;
			// Two boxes count as touching when their axis-aligned bounds overlap, so rotated boxes
			// can meet here where Unity's exact test finds a gap.
			return true;
		}

		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>Host side, one fixed step: moves the bodies; a falling one stops on still, solid colliders.</summary>
		internal static void Move(List<GameObject> objects)
		{
			foreach (var go in objects)
			{
				var rb = go.GetComponent<Rigidbody>();
				if (rb == null || rb.isKinematic || !go.activeInHierarchy) continue;
				if (rb.useGravity) rb.velocity = rb.velocity + new Vector3(0, -9.81f, 0) * Time.fixedDeltaTime;
				Vector3 before = go.transform.position;
				var body = go.GetComponent<Collider>();
				var under = body == null || body.isTrigger || !rb.useGravity ? null : Ground(body);
				go.transform.position = before + rb.velocity * Time.fixedDeltaTime;
				if (under != null && Ground(body).Count > under.Count)
				{
					go.transform.position = before;
					rb.velocity = Vector3.zero;
				}
			}
		}

		/// <summary>The still, solid colliders that a falling body overlaps: it stops on them.</summary>
		static List<Collider> Ground(Collider body)
		{
			var found = new List<Collider>();
			foreach (var c in Colliders())
				if (!c.isTrigger && c.attachedRigidbody == null && c != body && Overlap(body, c)) found.Add(c);
			return found;
		}

		internal static void Triggers()
		{
			var all = new List<Collider>(Colliders());
			var bodies = all.ConvertAll(c => c.attachedRigidbody);
			var now = new HashSet<(Collider, Collider)>();
			var fresh = new List<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (!a.isTrigger && !b.isTrigger) continue;
					// As in Unity, one of the two needs a rigidbody, and a body's own colliders don't meet.
					if (bodies[i] == bodies[j] || !Overlap(a, b)) continue;
					now.Add((a, b));
					if (!touching.Contains((a, b))) fresh.Add((a, b));
				}
			touching.Clear();
			touching.UnionWith(now);
			foreach (var (a, b) in fresh)
			{
				Enter(a, b);
				Enter(b, a);
			}
		}

		/// <summary>OnTriggerEnter goes to the collider's object and to its body's, as in Unity.</summary>
		static void Enter(Collider self, Collider other)
		{
			Host.Message(self.gameObject, "OnTriggerEnter", other);
			var rb = self.attachedRigidbody;
			if (rb != null && rb.gameObject != self.gameObject) Host.Message(rb.gameObject, "OnTriggerEnter", other);
		}

		internal static void Forget() => touching.Clear();
	}
}
