// Stand-in for the Unity engine's 2D physics, which is not here: bodies move by their velocity under
// gravity and rest on top of solid box colliders; the circle check finds a box on the masked layers.
using System;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public float gravityScale = 1f;
		Vector2 v;
		bool sleeping;

		// Setting the velocity wakes a sleeping body, as in Unity.
		public Vector2 velocity {
			get { return v; }
			set { v = value; sleeping = false; }
		}

		public void Sleep ()
		{
			sleeping = true;
		}

		internal void Step (float dt)
		{
			if (sleeping)
				return;
			v.y -= 9.81f * gravityScale * dt;
			transform.position = transform.position + (Vector3)v * dt;
			BoxCollider2D own = GetComponent<BoxCollider2D> ();
			if (own == null)
				return;
			foreach (GameObject g in Engine.objects) {
				BoxCollider2D ground = g.GetComponent<BoxCollider2D> ();
				if (ground == null || ground == own || ground.isTrigger)
					continue;
				Vector2 c = own.center, gc = ground.center;
				float bottom = c.y - own.size.y / 2, top = gc.y + ground.size.y / 2;
				if (Math.Abs (c.x - gc.x) < (own.size.x + ground.size.x) / 2 && bottom < top && c.y > gc.y) {
					transform.position = transform.position + new Vector3 (0, top - bottom, 0);
					if (v.y < 0)
						v.y = 0;
				}
			}
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;

		internal Vector2 center { get { return transform.position + (Vector3)offset; } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1, 1);
	}

	public class Collision2D
	{
	}

	public static class Physics2D
	{
		public static Collider2D OverlapCircle (Vector2 point, float radius, int layerMask)
		{
			foreach (GameObject g in Engine.objects) {
				BoxCollider2D box = g.GetComponent<BoxCollider2D> ();
				if (box == null || (layerMask & (1 << g.layer)) == 0)
					continue;
				Vector2 c = box.center;
				float dx = Math.Max (Math.Abs (point.x - c.x) - box.size.x / 2, 0);
				float dy = Math.Max (Math.Abs (point.y - c.y) - box.size.y / 2, 0);
				if (dx * dx + dy * dy <= radius * radius + 1e-4f)
					return box;
			}
			return null;
		}

		internal static void Step ()
		{
			foreach (GameObject g in Engine.objects.ToArray ()) {
				Rigidbody2D body = g.GetComponent<Rigidbody2D> ();
				if (body != null)
					body.Step (Time.deltaTime);
			}
		}
	}
}
