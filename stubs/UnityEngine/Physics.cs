// Stand-in for Unity 4's 2D physics as the scripts use it: colliders, rigidbodies moved by their
// velocity (no gravity, no collision response), contacts and ray hits. Contacts are found in
// Engine.PhysicsStep.
using System;

namespace UnityEngine
{
	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 center;

		internal Vector2 Middle
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Vector2(transform.position.x + center.x * s.x, transform.position.y + center.y * s.y);
			}
		}

		internal abstract bool Contains(float x, float y);

		internal static bool Overlap(Collider2D a, Collider2D b)
		{
			var ca = a as CircleCollider2D;
			var cb = b as CircleCollider2D;
			if (ca != null && cb != null)
			{
				float dx = ca.Middle.x - cb.Middle.x, dy = ca.Middle.y - cb.Middle.y, r = ca.Radius + cb.Radius;
				return dx * dx + dy * dy <= r * r;
			}
			if (ca != null || cb != null)
			{
				CircleCollider2D c = ca ?? cb;
				var box = (BoxCollider2D)(ca != null ? b : a);
				Vector2 m = box.Middle, h = box.Half;
				float nx = Math.Max(m.x - h.x, Math.Min(c.Middle.x, m.x + h.x));
				float ny = Math.Max(m.y - h.y, Math.Min(c.Middle.y, m.y + h.y));
				float ex = c.Middle.x - nx, ey = c.Middle.y - ny;
				return ex * ex + ey * ey <= c.Radius * c.Radius;
			}
			var ba = (BoxCollider2D)a;
			var bb = (BoxCollider2D)b;
			return Math.Abs(ba.Middle.x - bb.Middle.x) <= ba.Half.x + bb.Half.x
				&& Math.Abs(ba.Middle.y - bb.Middle.y) <= ba.Half.y + bb.Half.y;
		}
	}

	public sealed class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal Vector2 Half
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2);
			}
		}

		internal override bool Contains(float x, float y)
		{
			return Math.Abs(x - Middle.x) <= Half.x && Math.Abs(y - Middle.y) <= Half.y;
		}
	}

	public sealed class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal float Radius
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
			}
		}

		internal override bool Contains(float x, float y)
		{
			float dx = x - Middle.x, dy = y - Middle.y;
			return dx * dx + dy * dy <= Radius * Radius;
		}
	}

	public sealed class Rigidbody2D : Component
	{
		public Vector2 velocity;
		internal override string Describe() { return "Rigidbody2D velocity " + velocity; }
	}

	public sealed class Collision2D
	{
		public GameObject gameObject { get; private set; }
		internal Collision2D(GameObject other) { gameObject = other; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D
	{
		public static RaycastHit2D GetRayIntersection(Ray ray)
		{
			// Only the collider under the ray's origin point is found, and the direction is
			// ignored, whereas Unity follows the ray and returns the first collider along it.
			return new RaycastHit2D { collider = Engine.ColliderAt(ray.origin) };
		}
	}
}
