// Stand-in for the Unity engine's physics (UnityEngine.Collider, SphereCollider, BoxCollider,
// Rigidbody, ForceMode, Collision, Physics, Ray, RaycastHit): raycasts against active colliders on the
// masked layers (bit n = layer n); rigidbodies move by their velocity; OnCollisionEnter on both
// objects when two colliders start touching. Boxes stay axis-aligned; trigger colliders never collide.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;

		internal Vector3 WorldCenter { get { return transform.position + Vector3.Scale(center, transform.lossyScale); } }
		internal virtual Bounds WorldBounds { get { return new Bounds(WorldCenter, Vector3.zero); } }

		// Distance along the ray to the surface, or -1.
		internal virtual float Cast(Ray ray)
		{
			Bounds b = WorldBounds;
			float near = 0, far = float.PositiveInfinity;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] min = { b.min.x, b.min.y, b.min.z }, max = { b.max.x, b.max.y, b.max.z };
			for (int i = 0; i < 3; i++) {
				if (System.Math.Abs(d[i]) < 1E-9f) {
					if (o[i] < min[i] || o[i] > max[i])
						return -1;
					continue;
				}
				float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
				near = System.Math.Max(near, System.Math.Min(t1, t2));
				far = System.Math.Min(far, System.Math.Max(t1, t2));
			}
			// A ray that starts inside the box gets 0 here, a hit at its own origin. Unity's
			// raycasts skip colliders that contain the ray's origin.
			return near <= far ? near : -1;
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * System.Math.Max(System.Math.Abs(s.x), System.Math.Max(System.Math.Abs(s.y), System.Math.Abs(s.z))); } }
		internal override Bounds WorldBounds { get { return new Bounds(WorldCenter, Vector3.one * WorldRadius * 2); } }

		internal override float Cast(Ray ray)
		{
			Vector3 m = ray.origin - WorldCenter;
			float b = Vector3.Dot(m, ray.direction), c = Vector3.Dot(m, m) - WorldRadius * WorldRadius;
			float disc = b * b - c;
			if (disc < 0 || (c > 0 && b > 0))
				return -1;
			// From inside the sphere this also gives 0, where Unity reports no hit.
			return System.Math.Max(0, -b - (float) System.Math.Sqrt(disc));
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Bounds WorldBounds { get { return new Bounds(WorldCenter, Vector3.Scale(size, transform.lossyScale)); } }
	}

	public enum ForceMode { Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity += force / mass;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Active()
		{
			List<Collider> found = new List<Collider>();
			foreach (Collider c in Player.Components<Collider>())
				if (c.enabled)
					found.Add(c);
			return found;
		}

		// The nearest hit among active colliders on the masked layers; triggers are hit too.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float best = distance;
			bool any = false;
			foreach (Collider c in Active()) {
				if ((layerMask & (1 << c.gameObject.layer)) == 0)
					continue;
				float d = c.Cast(ray);
				if (d >= 0 && d <= best) {
					best = d;
					any = true;
					hitInfo.collider = c;
					hitInfo.distance = d;
					hitInfo.point = ray.origin + ray.direction * d;
				}
			}
			return any;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask);
		}

		static bool Overlap(Collider a, Collider b)
		{
			if (a is SphereCollider && b is SphereCollider)
				return Vector3.Distance(a.WorldCenter, b.WorldCenter) < ((SphereCollider) a).WorldRadius + ((SphereCollider) b).WorldRadius;
			if (b is SphereCollider)
				return Overlap(b, a);
			Bounds box = b.WorldBounds;
			if (a is SphereCollider) {
				Vector3 c = a.WorldCenter;
				Vector3 nearest = new Vector3(Mathf.Clamp(c.x, box.min.x, box.max.x), Mathf.Clamp(c.y, box.min.y, box.max.y), Mathf.Clamp(c.z, box.min.z, box.max.z));
				return Vector3.Distance(c, nearest) < ((SphereCollider) a).WorldRadius;
			}
			Bounds other = a.WorldBounds;
			return other.min.x < box.max.x && other.max.x > box.min.x && other.min.y < box.max.y && other.max.y > box.min.y && other.min.z < box.max.z && other.max.z > box.min.z;
		}

		internal static void Step(float deltaTime)
		{
			// Velocity is the only motion. No gravity is applied, unlike Unity's default
			// rigidbody, and colliders that touch never push apart.
			foreach (Rigidbody r in Player.Components<Rigidbody>())
				r.transform.position += r.velocity * deltaTime;
			List<Collider> solid = Active().FindAll(c => !c.isTrigger);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < solid.Count; i++)
				for (int j = i + 1; j < solid.Count; j++) {
					Collider a = solid[i], b = solid[j];
					if (a.gameObject == b.gameObject || (a.rigidbody == null && b.rigidbody == null) || !Overlap(a, b))
						continue;
					now.Add((a, b));
					if (!touching.Contains((a, b))) {
						Enter(a.gameObject, b.gameObject);
						Enter(b.gameObject, a.gameObject);
					}
				}
			touching = now;
		}

		static void Enter(GameObject target, GameObject other)
		{
			if (!target || !other)
				return;
			Collision collision = new Collision();
			collision.gameObject = other;
			// Only enabled scripts get OnCollisionEnter, whereas Unity also sends collision
			// messages to disabled ones.
			foreach (Component c in target.components.ToArray())
				if (c is MonoBehaviour && ((MonoBehaviour) c).enabled)
					Player.Send((MonoBehaviour) c, "OnCollisionEnter", collision);
		}
	}
}
