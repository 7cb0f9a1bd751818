// Stand-in for the Unity engine: the ray and point tests that src/ calls. No bodies move.
using System;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			// Unity's Ray constructor normalizes the direction; this stub keeps it as given.
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public class Collider : Component
	{
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		/// <summary>
		/// The nearest active sphere that the ray enters; the direction is taken as one unit long.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject o in Host.objects) {
				SphereCollider sphere = o.GetComponent<SphereCollider>();
				if (sphere == null || !o.activeInHierarchy)
					continue;
				Vector3 c = o.transform.position, s = o.transform.localScale, d = ray.direction;
				float r = sphere.radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
				float dx = c.x - ray.origin.x, dy = c.y - ray.origin.y, dz = c.z - ray.origin.z;
				float along = dx * d.x + dy * d.y + dz * d.z;
				float apart = dx * dx + dy * dy + dz * dz - along * along;
				if (apart > r * r)
					continue;
				float enter = along - (float)Math.Sqrt(r * r - apart);
				if (enter >= 0 && enter < nearest) {
					nearest = enter;
					hitInfo.transform = o.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}

	public class Collider2D : Component
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public static class Physics2D
	{
		public static Collider2D OverlapPoint (Vector2 point)
		{
			foreach (GameObject o in Host.objects) {
				BoxCollider2D box = o.GetComponent<BoxCollider2D>();
				if (box == null || !o.activeInHierarchy)
					continue;
				Vector3 c = o.transform.position, s = o.transform.localScale;
				if (Math.Abs(point.x - c.x) <= box.size.x * Math.Abs(s.x) / 2 && Math.Abs(point.y - c.y) <= box.size.y * Math.Abs(s.y) / 2)
					return box;
			}
			return null;
		}
	}
}
