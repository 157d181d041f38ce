// Stand-in for the Unity engine: plain physics. Spheres and capsules are upright segments with a
// radius, boxes are axis-aligned; rotation and scale are not applied to shapes. There are no
// rigid bodies: each fixed step only finds overlaps and sends the trigger messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// A collider's shape in world space: an upright segment with a radius, or a box.
	internal struct Shape
	{
		public bool round;
		public Vector3 low, high, centre, half;
		public float radius;
	}

	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;

		/// <summary>
		/// Unity sends trigger messages only when one collider of the pair has a Rigidbody and the
		/// layer collision matrix lets their layers meet. This stub needs neither, so any trigger
		/// that overlaps any collider on another object counts.
		/// </summary>
		internal bool Active { get { return enabled && !destroyed && !gameObject.prefab && gameObject.activeInHierarchy; } }

		internal abstract Shape Shape();

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float distance = Physics.Intersect(Shape(), ray);
			if (distance < 0 || distance > maxDistance)
				return false;
			hitInfo = new RaycastHit { point = ray.GetPoint(distance), distance = distance, collider = this };
			return true;
		}
	}

	public sealed class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override Shape Shape()
		{
			Vector3 c = transform.position + center;
			return new Shape { round = true, low = c, high = c, radius = radius };
		}
	}

	public sealed class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;

		internal override Shape Shape()
		{
			Vector3 c = transform.position + center;
			Vector3 half = new Vector3(0, Math.Max(0, height / 2 - radius), 0);
			return new Shape { round = true, low = c - half, high = c + half, radius = radius };
		}
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal override Shape Shape()
		{
			return new Shape { centre = transform.position + center, half = size / 2 };
		}
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Reset()
		{
			touching.Clear();
		}

		static List<Collider> Colliders(int layerMask)
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in Host.Live())
			{
				if ((layerMask & (1 << go.layer)) == 0)
					continue;
				foreach (Component c in go.components)
				{
					if (c is Collider col && col.Active)
						list.Add(col);
				}
			}
			return list;
		}

		// Every pair of active colliders of which one is a trigger gets OnTriggerEnter, Stay or
		// Exit, sent to the scripts of both objects.
		internal static void Step()
		{
			List<Collider> all = Colliders(~0);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					// Unity sends trigger messages only when one of the pair has a Rigidbody and
					// the layer collision matrix lets their layers meet; this stub checks neither,
					// so any trigger overlapping any collider on another object counts.
					if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && Overlap(a, b))
						now.Add((a, b));
				}
			}
			foreach (var pair in touching)
			{
				if (!now.Contains(pair) && pair.Item1.Active && pair.Item2.Active)
					Send(pair, "OnTriggerExit");
			}
			foreach (var pair in now)
				Send(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
			touching = now;
		}

		static void Send((Collider, Collider) pair, string message)
		{
			Host.Send(pair.Item1.gameObject, message, pair.Item2);
			Host.Send(pair.Item2.gameObject, message, pair.Item1);
		}

		static bool Overlap(Collider a, Collider b)
		{
			return Overlap(a.Shape(), b.Shape());
		}

		static bool Overlap(Shape a, Shape b)
		{
			if (a.round && b.round)
			{
				float gap = Math.Max(0, Math.Max(a.low.y, b.low.y) - Math.Min(a.high.y, b.high.y));
				float dx = a.low.x - b.low.x, dz = a.low.z - b.low.z;
				return dx * dx + dz * dz + gap * gap <= (a.radius + b.radius) * (a.radius + b.radius);
			}
			if (!a.round && !b.round)
			{
				Vector3 d = a.centre - b.centre, s = a.half + b.half;
				return Math.Abs(d.x) <= s.x && Math.Abs(d.y) <= s.y && Math.Abs(d.z) <= s.z;
			}
			Shape round = a.round ? a : b, box = a.round ? b : a;
			float ex = Math.Max(0, Math.Abs(round.low.x - box.centre.x) - box.half.x);
			float ez = Math.Max(0, Math.Abs(round.low.z - box.centre.z) - box.half.z);
			float ey = Math.Max(0, Math.Max(box.centre.y - box.half.y - round.high.y, round.low.y - (box.centre.y + box.half.y)));
			return ex * ex + ey * ey + ez * ez <= round.radius * round.radius;
		}

		// Distance along the ray to the shape, or -1. A capsule is taken as its bounding box.
		internal static float Intersect(Shape s, Ray ray)
		{
			if (s.round && s.low == s.high)
			{
				Vector3 o = ray.origin - s.low;
				float b = Vector3.Dot(o, ray.direction), q = o.sqrMagnitude - s.radius * s.radius;
				float disc = b * b - q;
				if (disc < 0)
					return -1;
				float t = -b - (float)Math.Sqrt(disc);
				// A ray that starts inside a sphere hits here at distance 0, and the box test
				// below does the same because near starts at 0; Unity's raycasts do not detect a
				// collider that contains the ray's origin.
				return t >= 0 ? t : (q <= 0 ? 0 : -1);
			}
			if (s.round)
			{
				s.centre = (s.low + s.high) / 2;
				s.half = new Vector3(s.radius, (s.high.y - s.low.y) / 2 + s.radius, s.radius);
			}
			float near = 0, far = float.MaxValue;
			float[] o3 = { ray.origin.x - s.centre.x, ray.origin.y - s.centre.y, ray.origin.z - s.centre.z };
			float[] d3 = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] h3 = { s.half.x, s.half.y, s.half.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d3[i]) < 1e-9f)
				{
					if (Math.Abs(o3[i]) > h3[i])
						return -1;
					continue;
				}
				float t1 = (-h3[i] - o3[i]) / d3[i], t2 = (h3[i] - o3[i]) / d3[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far)
					return -1;
			}
			return near;
		}

		// The nearest hit among colliders on the layers in layerMask; triggers count, as in Unity.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (Collider c in Colliders(layerMask))
			{
				if (c.Raycast(ray, out RaycastHit hit, maxDistance) && (!found || hit.distance < hitInfo.distance))
				{
					hitInfo = hit;
					found = true;
				}
			}
			return found;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return OverlapSphere(position, radius, ~0);
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			Shape sphere = new Shape { round = true, low = position, high = position, radius = radius };
			return Colliders(layerMask).FindAll(c => Overlap(sphere, c.Shape())).ToArray();
		}
	}
}
