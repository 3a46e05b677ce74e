// Stand-in for Unity's physics: axis-aligned boxes at position + center, overlap messages after
// each fixed step, and raycasts. No forces and no gravity; Rigidbody only keeps its velocity.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal Vector3 min {
			get { return transform.position + center - size / 2; }
		}

		internal Vector3 max {
			get { return transform.position + center + size / 2; }
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class Collision {
		public Collider collider;

		public Collision(Collider collider)
		{
			this.collider = collider;
		}

		public GameObject gameObject {
			get { return collider.gameObject; }
		}
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public static class Physics {
		/// <summary>
		/// Finds the pairs of boxes that overlap now, sweeping along z.
		/// </summary>
		internal static void Step()
		{
			List<BoxCollider> colliders = Engine.Colliders();
			List<(BoxCollider box, int index, Vector3 min, Vector3 max)> boxes = new List<(BoxCollider, int, Vector3, Vector3)>();
			for (int i = 0; i < colliders.Count; i++)
				boxes.Add((colliders[i], i, colliders[i].min, colliders[i].max));
			boxes.Sort((a, b) => a.min.z.CompareTo(b.min.z));
			List<(BoxCollider, BoxCollider)> overlapping = new List<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++) {
				for (int j = i + 1; j < boxes.Count && boxes[j].min.z < boxes[i].max.z; j++) {
					var a = boxes[i];
					var b = boxes[j];
					if (a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y && a.box.gameObject != b.box.gameObject) {
						overlapping.Add(a.index < b.index ? (a.box, b.box) : (b.box, a.box));
					}
				}
			}
			Engine.Touch(overlapping);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction)
		{
			return Raycast(origin, direction, out RaycastHit hit, float.PositiveInfinity);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
		{
			return Raycast(origin, direction, out RaycastHit hit, maxDistance);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Raycast(origin, direction, out hitInfo, float.PositiveInfinity);
		}

		/// <summary>
		/// The nearest box along the ray within maxDistance, skipping a box that holds the origin.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			direction = direction / direction.magnitude;
			foreach (BoxCollider box in Engine.Colliders()) {
				float distance = Entry(origin, direction, box.min, box.max);
				if (distance <= maxDistance && distance < hitInfo.distance)
					hitInfo = new RaycastHit { collider = box, distance = distance, point = origin + direction * distance };
			}
			return hitInfo.collider != null;
		}

		/// <summary>
		/// Distance along the ray to where it enters the box; infinity when it misses or starts
		/// inside.
		/// </summary>
		static float Entry(Vector3 origin, Vector3 direction, Vector3 min, Vector3 max)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++) {
				if (d[i] == 0) {
					if (o[i] < lo[i] || o[i] > hi[i])
						return float.PositiveInfinity;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near < 0 || near > far ? float.PositiveInfinity : near;
		}
	}
}
