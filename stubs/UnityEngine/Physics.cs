// Stand-in for the engine's 2D physics: plain falling bodies and box overlaps with trigger and
// collision messages, no collision response. Not the engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
		public float angularVelocity;
	}

	/// <summary>An axis-aligned box of size times its object's own localScale, centred on the object.</summary>
	public class Collider2D : Component
	{
		public bool isTrigger;
		public Vector2 size = new Vector2(1, 1);

		/// <summary>Half the box's width and height.</summary>
		Vector2 Half
		{
			get { return new Vector2(Math.Abs(size.x * transform.localScale.x) / 2, Math.Abs(size.y * transform.localScale.y) / 2); }
		}

		internal bool Holds(Vector2 point)
		{
			Vector3 centre = transform.position;
			return Math.Abs(point.x - centre.x) <= Half.x && Math.Abs(point.y - centre.y) <= Half.y;
		}

		internal bool Overlaps(Collider2D other)
		{
			Vector3 centre = transform.position, otherCentre = other.transform.position;
			Vector2 half = Half, otherHalf = other.Half;
			return Math.Abs(otherCentre.x - centre.x) < half.x + otherHalf.x && Math.Abs(otherCentre.y - centre.y) < half.y + otherHalf.y;
		}
	}

	/// <summary>
	/// Collides as the same box as Collider2D, unlike Unity's PolygonCollider2D, which uses its
	/// polygon's points.
	/// </summary>
	public class PolygonCollider2D : Collider2D
	{
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }

		public static implicit operator bool(RaycastHit2D hit)
		{
			return hit.collider != null;
		}
	}

	public static class Physics2D
	{
		/// <summary>Overlapping pairs, with whether their contact was a trigger.</summary>
		internal static Dictionary<(Collider2D, Collider2D), bool> contacts = new Dictionary<(Collider2D, Collider2D), bool>();

		/// <summary>With a zero direction: the active collider whose box holds the point, nearest the camera first.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			// The direction is ignored; Unity's Raycast with a non-zero direction finds the first
			// collider along the ray.
			Collider2D best = null;
			foreach (Collider2D c in Active())
			{
				if (c.Holds(origin) && (best == null || c.transform.position.z <= best.transform.position.z))
				{
					best = c;
				}
			}
			return new RaycastHit2D { collider = best };
		}

		static List<Collider2D> Active()
		{
			List<Collider2D> list = new List<Collider2D>();
			foreach (GameObject o in Engine.objects.ToArray())
			{
				// Only the first Collider2D on each object takes part, unlike Unity, where every
				// collider on an object counts.
				Collider2D c = o.GetComponent<Collider2D>();
				if (c != null && o.activeInHierarchy)
				{
					list.Add(c);
				}
			}
			return list;
		}

		internal static void Step(float dt)
		{
			List<Collider2D> colliders = Active();
			foreach (GameObject o in Engine.objects.ToArray())
			{
				Rigidbody2D body = o.GetComponent<Rigidbody2D>();
				if (body != null && o.activeInHierarchy)
				{
					body.velocity.y += -9.81f * body.gravityScale * dt;
					o.transform.position += (Vector3)(body.velocity * dt);
				}
			}
			HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
			bool[] hasBody = colliders.ConvertAll(c => c.GetComponent<Rigidbody2D>() != null).ToArray();
			for (int i = 0; i < colliders.Count; i++)
			{
				if (!hasBody[i])
				{
					continue;
				}
				for (int j = 0; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if (i == j || (hasBody[j] && j < i) || !a.Overlaps(b))
					{
						continue;
					}
					touching.Add((a, b));
					if (!contacts.ContainsKey((a, b)))
					{
						bool trigger = a.isTrigger || b.isTrigger;
						contacts[(a, b)] = trigger;
						Enter(a, b, trigger);
						Enter(b, a, trigger);
					}
				}
			}
			foreach (KeyValuePair<(Collider2D, Collider2D), bool> pair in new List<KeyValuePair<(Collider2D, Collider2D), bool>>(contacts))
			{
				if (touching.Contains(pair.Key))
				{
					continue;
				}
				contacts.Remove(pair.Key);
				(Collider2D a, Collider2D b) = pair.Key;
				// Only trigger contacts get exit messages; Unity also sends OnCollisionExit2D when
				// a collision ends.
				if (pair.Value && a && b)
				{
					a.SendMessage("OnTriggerExit2D", b);
					b.SendMessage("OnTriggerExit2D", a);
				}
			}
		}

		static void Enter(Collider2D self, Collider2D other, bool trigger)
		{
			if (!self || !other)
			{
				return;
			}
			if (trigger)
			{
				self.SendMessage("OnTriggerEnter2D", other);
			}
			else
			{
				self.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject });
			}
		}
	}
}
