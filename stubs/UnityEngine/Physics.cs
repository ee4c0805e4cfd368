// Stand-in for the Unity engine's physics and cameras: sphere and box colliders in world space
// (boxes axis-aligned), nearest-hit raycasts, OnTriggerEnter when two colliders begin to overlap,
// Rigidbody gravity, and camera rays. No forces come from collisions.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		static int count;
		[NonSerialized] internal int id = ++count;
		public bool enabled = true;
		public bool isTrigger;

		internal bool live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
		// World-space shape: a sphere (radius >= 0) or an axis-aligned box (radius < 0).
		internal virtual void Shape (out Vector3 center, out float radius, out Vector3 half) { center = transform.position; radius = 0f; half = Vector3.zero; }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override void Shape (out Vector3 c, out float r, out Vector3 half)
		{
			Vector3 s = transform.lossyScale;
			c = transform.TransformPoint(center);
			r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
			half = Vector3.zero;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override void Shape (out Vector3 c, out float r, out Vector3 half)
		{
			Vector3 s = transform.lossyScale;
			c = transform.TransformPoint(center);
			r = -1f;
			half = new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), Mathf.Abs(size.z * s.z)) / 2f;
		}
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public bool freezeRotation;
		public Vector3 velocity;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider ? collider.transform : null; } }
	}

	public static class Physics
	{
		static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
		static HashSet<(int, int)> touching = new HashSet<(int, int)>();

		static (int, int) Key (Collider a, Collider b) { return a.id < b.id ? (a.id, b.id) : (b.id, a.id); }

		internal static void Reset ()
		{
			ignored.Clear();
			touching.Clear();
		}

		public static void IgnoreCollision (Collider a, Collider b) { ignored.Add(Key(a, b)); }

		static List<Collider> Colliders ()
		{
			return Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();
		}

		// The nearest enabled collider of an active object along the ray.
		public static bool Raycast (Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (Collider c in Colliders())
			{
				c.Shape(out Vector3 center, out float radius, out Vector3 half);
				// A ray that starts inside a sphere or box hits it at distance 0 here, unlike
				// Unity, whose raycasts skip colliders that contain the origin.
				float d = radius >= 0f ? HitSphere(ray, center, radius) : HitBox(ray, center - half, center + half);
				if (d >= 0f && d < best)
				{
					best = d;
					hit = new RaycastHit { collider = c, distance = d, point = ray.origin + ray.direction * d };
				}
			}
			return hit.collider != null;
		}

		static float HitSphere (Ray ray, Vector3 center, float radius)
		{
			Vector3 m = ray.origin - center;
			float b = Vector3.Dot(m, ray.direction), c = m.sqrMagnitude - radius * radius;
			if (c > 0f && b > 0f) return -1f;
			float disc = b * b - c;
			if (disc < 0f) return -1f;
			return Mathf.Max(0f, -b - Mathf.Sqrt(disc));
		}

		static float HitBox (Ray ray, Vector3 min, Vector3 max)
		{
			float near = 0f, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return -1f;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return -1f;
			}
			return near;
		}

		// One physics step: Rigidbody gravity, then OnTriggerEnter for each pair that has just begun to overlap.
		internal static void Step (float dt)
		{
			foreach (Rigidbody body in Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody>()).ToList())
			{
				if (body.useGravity) body.velocity += new Vector3(0f, -9.81f, 0f) * dt;
				body.transform.position += body.velocity * dt;
			}
			List<Collider> all = Colliders();
			int n = all.Count;
			Vector3[] centers = new Vector3[n], halves = new Vector3[n];
			float[] radii = new float[n];
			for (int i = 0; i < n; i++) all[i].Shape(out centers[i], out radii[i], out halves[i]);
			HashSet<(int, int)> now = new HashSet<(int, int)>();
			List<(Collider, Collider)> begun = new List<(Collider, Collider)>();
			for (int i = 0; i < n; i++)
				for (int j = i + 1; j < n; j++)
				{
					// Any pair with a trigger can fire, with no Rigidbody needed on either, unlike
					// Unity, which needs one; no OnTriggerStay or OnTriggerExit is sent.
					if (!all[i].isTrigger && !all[j].isTrigger) continue;
					if (!Overlap(centers[i], radii[i], halves[i], centers[j], radii[j], halves[j])) continue;
					(int, int) key = Key(all[i], all[j]);
					if (ignored.Contains(key)) continue;
					now.Add(key);
					if (!touching.Contains(key)) begun.Add((all[i], all[j]));
				}
			touching = now;
			foreach ((Collider a, Collider b) in begun)
			{
				if (!a.live || !b.live) continue;
				Enter(a, b);
				Enter(b, a);
			}
		}

		// Sent to every behaviour of the object, disabled ones included, as Unity does.
		static void Enter (Collider self, Collider other)
		{
			foreach (MonoBehaviour b in self.GetComponents<MonoBehaviour>())
				if (!Host.Send(b, "OnTriggerEnter", new object[] { other })) Host.Send(b, "OnTriggerEnter", new object[0]);
		}

		static bool Overlap (Vector3 c1, float r1, Vector3 h1, Vector3 c2, float r2, Vector3 h2)
		{
			if (r1 >= 0f && r2 >= 0f) return (c1 - c2).sqrMagnitude <= (r1 + r2) * (r1 + r2);
			if (r1 < 0f && r2 < 0f)
				return Math.Abs(c1.x - c2.x) <= h1.x + h2.x && Math.Abs(c1.y - c2.y) <= h1.y + h2.y && Math.Abs(c1.z - c2.z) <= h1.z + h2.z;
			if (r1 < 0f) return Overlap(c2, r2, h2, c1, r1, h1);
			Vector3 closest = new Vector3(Mathf.Clamp(c1.x, c2.x - h2.x, c2.x + h2.x), Mathf.Clamp(c1.y, c2.y - h2.y, c2.y + h2.y), Mathf.Clamp(c1.z, c2.z - h2.z, c2.z + h2.z));
			return (closest - c1).sqrMagnitude <= r1 * r1;
		}
	}

	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;

		// The enabled camera of an active object tagged "MainCamera" or named "Main Camera".
		public static Camera main
		{
			get
			{
				// Also takes an object named "Main Camera", unlike Unity, which goes by the
				// MainCamera tag only.
				return Host.objects.Where(o => o.activeInHierarchy && (o.tag == "MainCamera" || o.name == "Main Camera"))
					.SelectMany(o => o.components.OfType<Camera>()).FirstOrDefault(c => c.enabled);
			}
		}

		// Half the view's size at one unit of depth (perspective) or in world units (orthographic).
		Vector2 Half ()
		{
			float h = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
			return new Vector2(h * Screen.width / Screen.height, h);
		}

		// z is the distance along the view.
		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			Vector2 half = Half();
			float x = (p.x / Screen.width * 2f - 1f) * half.x, y = (p.y / Screen.height * 2f - 1f) * half.y;
			float scale = orthographic ? 1f : p.z;
			return transform.position + transform.rotation * new Vector3(x * scale, y * scale, p.z);
		}

		public Ray ScreenPointToRay (Vector3 p)
		{
			if (orthographic) return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0f)), transform.forward);
			return new Ray(transform.position, ScreenToWorldPoint(new Vector3(p.x, p.y, 1f)) - transform.position);
		}

		public Vector3 WorldToScreenPoint (Vector3 world)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (world - transform.position);
			Vector2 half = Half();
			float scale = orthographic ? 1f : local.z;
			return new Vector3((local.x / scale / half.x + 1f) / 2f * Screen.width, (local.y / scale / half.y + 1f) / 2f * Screen.height, local.z);
		}
	}
}
