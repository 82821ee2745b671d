// Stand-in for the Unity engine: orthographic cameras, input, box colliders and their queries.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Orthographic, one world unit a pixel, the screen centre at the camera's x and y.
	/// </summary>
	public class Camera : Behaviour
	{
		public static Camera main;

		Vector3 Corner => transform.position - new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);

		public Vector3 ScreenToWorldPoint(Vector3 point) { return point + Corner; }
		public Vector3 WorldToScreenPoint(Vector3 point) { return point - Corner; }
		public Ray ScreenPointToRay(Vector3 point) { return new Ray { origin = ScreenToWorldPoint(new Vector3(point.x, point.y)) }; }
	}

	public static class Input
	{
		internal static bool held, was_held;
		internal static List<Touch> touches = new List<Touch>();

		public static Vector3 mousePosition { get; internal set; }
		public static int touchCount => touches.Count;

		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !was_held; }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public abstract class Collider : Behaviour
	{
		public bool isTrigger;
		public abstract Bounds bounds { get; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1f, 1f, 1f);
		public override Bounds bounds => new Bounds(transform.position + center, size);
	}

	public abstract class Collider2D : Behaviour
	{
		public abstract Bounds bounds { get; }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);
		public override Bounds bounds => new Bounds(transform.position, size);
	}

	public static class Physics
	{
		/// <summary>
		/// The ray runs along z: the hit is the nearest live collider whose box holds its x and y.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float max_distance)
		{
			Collider nearest = null;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				if (Player.Live(c) && c.bounds.Holds(ray.origin) && (nearest == null || c.bounds.min.z < nearest.bounds.min.z)) nearest = c;
			}
			hit = new RaycastHit { transform = nearest ? nearest.transform : null };
			return nearest;
		}
	}

	public static class Physics2D
	{
		public static Collider2D OverlapPoint(Vector2 point)
		{
			foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
			{
				if (Player.Live(c) && c.bounds.Holds(point)) return c;
			}
			return null;
		}
	}
}
