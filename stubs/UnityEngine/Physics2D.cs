// Stand-in for Unity's engine (UnityEngine): 2D physics (bodies, box colliders, walls, trigger messages) and the 3D
// box collider. Axis-aligned boxes only.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode2D { Force, Impulse }

	[Flags]
	public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4 }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
		public float mass = 1;
		public bool isKinematic;
		public RigidbodyConstraints2D constraints;
		internal Vector2 force;

		public void AddForce(Vector2 f, ForceMode2D mode)
		{
			if (mode == ForceMode2D.Impulse) velocity += f / mass;
			else force += f;
		}

		public void AddRelativeForce(Vector2 f) { AddRelativeForce(f, ForceMode2D.Force); }
		public void AddRelativeForce(Vector2 f, ForceMode2D mode) { AddForce(transform.rotation * (Vector3)f, mode); }

		internal void Integrate(float dt)
		{
			if (!isKinematic) velocity += (Physics2D.gravity * gravityScale + force / mass) * dt;
			force = Vector2.zero;
			if ((constraints & RigidbodyConstraints2D.FreezePositionX) != 0) velocity.x = 0;
			if ((constraints & RigidbodyConstraints2D.FreezePositionY) != 0) velocity.y = 0;
			transform.position += (Vector3)(velocity * dt);
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;

		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

		/// <summary>The body on this object or its nearest parent with one.</summary>
		public Rigidbody2D attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody2D rb = t.GetComponent<Rigidbody2D>();
					if (rb != null) return rb;
				}
				return null;
			}
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;

		public override Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				Vector3 c = transform.position + new Vector3(offset.x * s.x, offset.y * s.y, 0);
				return new Bounds(c, new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0));
			}
		}
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
		internal static readonly HashSet<(int, int)> pairs = new HashSet<(int, int)>();

		static bool Overlap(Bounds a, Bounds b, out float ox, out float oy)
		{
			ox = Math.Min(a.max.x, b.max.x) - Math.Max(a.min.x, b.min.x);
			oy = Math.Min(a.max.y, b.max.y) - Math.Max(a.min.y, b.min.y);
			return ox > 0 && oy > 0;
		}

		/// <summary>One fixed step: move the bodies, push them out of walls, then send OnTriggerEnter2D for pairs that begin to overlap.</summary>
		internal static void Step(float dt)
		{
			var bodies = new List<Rigidbody2D>();
			var colliders = new List<(Collider2D c, Rigidbody2D rb)>();
			foreach (GameObject go in World.objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					if (c is Rigidbody2D rb) bodies.Add(rb);
					else if (c is Collider2D col && col.enabled) colliders.Add((col, col.attachedRigidbody));
				}
			}
			foreach (Rigidbody2D rb in bodies) rb.Integrate(dt);

			// A non-trigger collider with no body is a wall.
			foreach (var own in colliders)
			{
				// Only a body is pushed out of a collider that has no body, along the axis of
				// smaller overlap. Bodies pass through each other, and no collision message is
				// ever sent. Unity resolves contacts between bodies too and sends
				// OnCollisionEnter2D.
				if (own.rb == null || own.c.isTrigger) continue;
				foreach (var wall in colliders)
				{
					if (wall.rb != null || wall.c.isTrigger) continue;
					Bounds a = own.c.bounds, b = wall.c.bounds;
					if (!Overlap(a, b, out float ox, out float oy)) continue;
					Transform t = own.rb.transform;
					if (ox < oy)
					{
						t.position += new Vector3(a.center.x >= b.center.x ? ox : -ox, 0, 0);
						own.rb.velocity.x = 0;
					}
					else
					{
						t.position += new Vector3(0, a.center.y >= b.center.y ? oy : -oy, 0);
						own.rb.velocity.y = 0;
					}
				}
			}

			var now = new HashSet<(int, int)>();
			var entering = new List<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					var p = colliders[i];
					var q = colliders[j];
					if (!(p.c.isTrigger || q.c.isTrigger) || (p.rb == null && q.rb == null) || p.rb == q.rb) continue;
					if (!Overlap(p.c.bounds, q.c.bounds, out _, out _)) continue;
					var key = (Math.Min(p.c.id, q.c.id), Math.Max(p.c.id, q.c.id));
					now.Add(key);
					if (!pairs.Contains(key)) entering.Add((p.c, q.c));
				}
			pairs.Clear();
			pairs.UnionWith(now);
			// Only entry is reported here; Unity also sends OnTriggerStay2D and OnTriggerExit2D,
			// which never come in this stub.
			foreach (var (a, b) in entering)
			{
				SendTrigger(a, b);
				SendTrigger(b, a);
			}
		}

		// Trigger messages reach every behaviour of the object, enabled or not, as in Unity.
		static void SendTrigger(Collider2D to, Collider2D other)
		{
			// Only the collider's own object is told here. Unity also sends the message to the
			// object holding the attached Rigidbody2D when that is a different object.
			if (!to.gameObject.activeInHierarchy || !other) return;
			foreach (Component c in to.gameObject.components.ToArray())
				if (c is MonoBehaviour b && b.awoken && !b.destroyed) World.Send(b, "OnTriggerEnter2D", new object[] { other });
		}
	}

	public class Collider : Component
	{
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;

		public override Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				Vector3 sz = Vector3.Scale(size, s);
				return new Bounds(transform.position + Vector3.Scale(center, s), new Vector3(Math.Abs(sz.x), Math.Abs(sz.y), Math.Abs(sz.z)));
			}
		}
	}
}
