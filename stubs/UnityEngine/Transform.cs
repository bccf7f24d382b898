// Stands in for the Unity engine: places and sizes through the parents (no rotation), and the boxes that colliders take up.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x; this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3(v.x, v.y, 0);
		}
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 lossyScale {
			get {
				if (parent == null) return localScale;
				var s = parent.lossyScale;
				return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
			}
		}

		public Vector3 position {
			get {
				if (parent == null) return localPosition;
				Vector3 p = parent.position, s = parent.lossyScale;
				return new Vector3(p.x + s.x * localPosition.x, p.y + s.y * localPosition.y, p.z + s.z * localPosition.z);
			}
			set {
				if (parent == null) { localPosition = value; return; }
				Vector3 p = parent.position, s = parent.lossyScale;
				localPosition = new Vector3((value.x - p.x) / s.x, (value.y - p.y) / s.y, (value.z - p.z) / s.z);
			}
		}

		// moves by (x, y, z) in world units
		public void Translate (float x, float y, float z) {
			var p = position;
			position = new Vector3(p.x + x, p.y + y, p.z + z);
		}
	}

	public struct Bounds {
		public Vector3 center, size;

		public Bounds (Vector3 center, Vector3 size) {
			this.center = center; this.size = size;
		}

		public bool Intersects (Bounds other) {
			return overlaps(center.x, size.x, other.center.x, other.size.x)
				&& overlaps(center.y, size.y, other.center.y, other.size.y)
				&& overlaps(center.z, size.z, other.center.z, other.size.z);
		}

		static bool overlaps (float a, float aSize, float b, float bSize) {
			return Math.Abs(a - b) <= (aSize + bSize) / 2;
		}
	}

	// a box collider: the box at the transform's position as large as its lossyScale
	public class Collider : Component {
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}
}
