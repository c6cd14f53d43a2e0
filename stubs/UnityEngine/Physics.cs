// Stand-in for the Unity engine (not the engine itself): colliders, Rigidbody, Collision and the per-frame overlap test.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// A bare Collider (or MeshCollider) counts as a unit box at the object's position.
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (var t = transform; t != null; t = t.parentT)
				{
					var rb = t.gameObject.GetComponent<Rigidbody>();
					if (rb != null) return rb;
				}
				return null;
			}
		}

		internal virtual void LocalBox(out Vector3 center, out Vector3 size) { center = Vector3.zero; size = Vector3.one; }

		// World-space box from the position, the centre and the size times the lossy scale (rotation ignored).
		internal void WorldBox(out Vector3 min, out Vector3 max)
		{
			LocalBox(out var c, out var s);
			var sc = transform.lossyScale;
			sc = new Vector3(Math.Abs(sc.x), Math.Abs(sc.y), Math.Abs(sc.z));
			var wc = transform.position + Vector3.Scale(c, sc);
			var half = Vector3.Scale(new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)), sc) * 0.5f;
			min = wc - half;
			max = wc + half;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		internal override void LocalBox(out Vector3 c, out Vector3 s) { c = center; s = size; }
	}

	// Taken as a box: 2 * radius across, height along its direction axis (0 = x, 1 = y, 2 = z).
	public class CapsuleCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public int direction { get; set; } = 1;
		internal override void LocalBox(out Vector3 c, out Vector3 s)
		{
			c = center;
			float d = 2 * radius, h = Math.Max(height, d);
			s = direction == 0 ? new Vector3(h, d, d) : direction == 2 ? new Vector3(d, d, h) : new Vector3(d, h, d);
		}
	}

	public class MeshCollider : Collider { }

	public class Rigidbody : Component { }

	public class Collision
	{
		internal Collision(Collider other) { collider = other; }
		public Collider collider { get; }
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public static class Physics
	{
		static HashSet<(int, int)> touching = new HashSet<(int, int)>();

		// Colliders under a Rigidbody against every other enabled collider of active objects;
		// the first frame of an overlap sends the enter message to both sides.
		internal static void Step()
		{
			var cols = new List<Collider>();
			foreach (var go in PlayerLoop.objects)
				if (go.activeInHierarchy)
					foreach (var c in go.components)
						if (c is Collider col && col.enabled) cols.Add(col);
			int n = cols.Count;
			var mins = new Vector3[n];
			var maxs = new Vector3[n];
			var bodies = new Rigidbody[n];
			for (int i = 0; i < n; i++) { cols[i].WorldBox(out mins[i], out maxs[i]); bodies[i] = cols[i].attachedRigidbody; }

			var now = new HashSet<(int, int)>();
			var enters = new List<(Collider, Collider)>();
			for (int i = 0; i < n; i++)
			{
				if (bodies[i] == null) continue;
				for (int j = 0; j < n; j++)
				{
					if (i == j || ReferenceEquals(bodies[i], bodies[j])) continue;
					if (!(mins[i].x < maxs[j].x && mins[j].x < maxs[i].x && mins[i].y < maxs[j].y && mins[j].y < maxs[i].y
						&& mins[i].z < maxs[j].z && mins[j].z < maxs[i].z)) continue;
					int a = cols[i].id, b = cols[j].id;
					var key = a < b ? (a, b) : (b, a);
					if (now.Add(key) && !touching.Contains(key)) enters.Add((cols[i], cols[j]));
				}
			}
			touching = now;

			foreach (var (a, b) in enters)
			{
				if (!a || !b) continue;
				if (a.isTrigger || b.isTrigger)
				{
					Deliver(a, "OnTriggerEnter", b);
					Deliver(b, "OnTriggerEnter", a);
				}
				else
				{
					Deliver(a, "OnCollisionEnter", new Collision(b));
					Deliver(b, "OnCollisionEnter", new Collision(a));
				}
			}
		}

		// To the collider's object and, when different, to its Rigidbody's object, as Unity does.
		static void Deliver(Collider self, string message, object arg)
		{
			if (!self || self.gameObject == null) return;
			var first = self.gameObject;
			var rb = self.attachedRigidbody;
			PlayerLoop.SendMessage(first, message, arg);
			if (rb != null && !ReferenceEquals(rb.gameObject, first)) PlayerLoop.SendMessage(rb.gameObject, message, arg);
		}
	}
}
