// Stand-in for the Unity engine (UnityEngine): plain 2D physics. Forces, drag, gravity scale and
// kinematic bodies; circle colliders that report the start of an overlap (no collision response);
// overlap and ray queries against layer masks.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1;
		public float drag;
		public float gravityScale = 1;
		public bool isKinematic;
		internal Vector2 force;

		// A body on a child of an object with a body is held to it: its forces move the top body.
		internal Rigidbody2D top
		{
			get {
				Transform p = transform.parent;
				Rigidbody2D above = null;
				for (; p != null; p = p.parent) {
					above = p.gameObject.GetComponent<Rigidbody2D>() ?? above;
				}
				return above ?? this;
			}
		}
		public void AddForce(Vector2 force) { top.force += force; }
	}

	public class Collider2D : Behaviour { }

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }
		public ContactPoint2D[] contacts { get; internal set; }
	}

	public struct ContactPoint2D
	{
		public Vector2 point { get; internal set; }
		public Collider2D collider { get; internal set; }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
		public float distance { get; internal set; }
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
		internal static readonly HashSet<(CircleCollider2D, CircleCollider2D)> contacts = new HashSet<(CircleCollider2D, CircleCollider2D)>();

		static List<CircleCollider2D> Colliders(int layerMask)
		{
			List<CircleCollider2D> found = new List<CircleCollider2D>();
			foreach (Component c in Engine.components) {
				if (c is CircleCollider2D col && col.enabled && col.gameObject.activeInHierarchy && (layerMask & (1 << col.gameObject.layer)) != 0) {
					found.Add(col);
				}
			}
			return found;
		}

		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
		{
			foreach (CircleCollider2D col in Colliders(layerMask)) {
				if (((Vector2)col.transform.position - point).magnitude <= radius + col.radius) {
					return col;
				}
			}
			return null;
		}

		// The nearest collider that the ray meets within distance; one that holds the origin is met at once.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			RaycastHit2D best = new RaycastHit2D { distance = float.MaxValue };
			Vector2 d = direction.normalized;
			foreach (CircleCollider2D col in Colliders(layerMask)) {
				Vector2 m = origin - (Vector2)col.transform.position;
				float b = m.x * d.x + m.y * d.y;
				float c = m.x * m.x + m.y * m.y - col.radius * col.radius;
				float disc = b * b - c;
				if (disc < 0 || (c > 0 && b > 0)) {
					continue;
				}
				float t = Math.Max(0, -b - (float)Math.Sqrt(disc));
				if (t <= distance && t < best.distance) {
					best = new RaycastHit2D { collider = col, distance = t };
				}
			}
			return best;
		}

		// Moves the top bodies, then sends OnCollisionEnter2D to both sides of every new overlap
		// between colliders of different top objects.
		internal static void Step()
		{
			foreach (Component c in Engine.components.ToArray()) {
				if (!(c is Rigidbody2D rb) || !rb.gameObject.activeInHierarchy || rb.top != rb) {
					continue;
				}
				if (!rb.isKinematic) {
					rb.velocity += (rb.force / rb.mass + gravity * rb.gravityScale) * Engine.step;
					rb.velocity *= 1 / (1 + rb.drag * Engine.step);
					rb.transform.position += (Vector3)(rb.velocity * Engine.step);
				}
				rb.force = Vector2.zero;
			}
			List<CircleCollider2D> all = Colliders(~0);
			List<(CircleCollider2D, CircleCollider2D)> entered = new List<(CircleCollider2D, CircleCollider2D)>();
			HashSet<(CircleCollider2D, CircleCollider2D)> now = new HashSet<(CircleCollider2D, CircleCollider2D)>();
			for (int i = 0; i < all.Count; i++) {
				for (int j = i + 1; j < all.Count; j++) {
					CircleCollider2D a = all[i], b = all[j];
					if (a.transform.root != b.transform.root && ((Vector2)a.transform.position - (Vector2)b.transform.position).magnitude < a.radius + b.radius) {
						now.Add((a, b));
						if (!contacts.Contains((a, b))) {
							entered.Add((a, b));
						}
					}
				}
			}
			// No OnCollisionStay2D or OnCollisionExit2D is ever sent, unlike Unity; this set only
			// keeps an ongoing overlap from being reported again.
			contacts.Clear();
			contacts.UnionWith(now);
			foreach ((CircleCollider2D a, CircleCollider2D b) in entered) {
				Vector2 point = ((Vector2)a.transform.position + (Vector2)b.transform.position) * 0.5f;
				Tell(a, b, point);
				Tell(b, a, point);
			}
		}

		static void Tell(CircleCollider2D self, CircleCollider2D other, Vector2 point)
		{
			Collision2D collision = new Collision2D {
				gameObject = other.gameObject,
				contacts = new[] { new ContactPoint2D { point = point, collider = other } }
			};
			// Only the collider's own object hears the message; in Unity, the object that holds
			// the attached Rigidbody2D is told as well.
			foreach (Component c in self.gameObject.components.ToArray()) {
				if (c is MonoBehaviour m && self.gameObject) {
					Engine.Send(m, "OnCollisionEnter2D", collision);
				}
			}
		}
	}
}
