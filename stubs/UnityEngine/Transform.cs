// Stand-in of the Unity engine (not Unity itself): transforms and colliders. A child's position
// is its parent's position plus its local position; rotation and scale do not carry to children.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		Vector3 euler;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 lossyScale {
			get { return parentTransform == null ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale); }
		}

		public Vector3 eulerAngles {
			get { return euler; }
			set { euler = new Vector3 (Mathf.Repeat (value.x, 360), Mathf.Repeat (value.y, 360), Mathf.Repeat (value.z, 360)); }
		}

		public Quaternion rotation {
			get { return Quaternion.Euler (euler); }
			set { eulerAngles = value.eulerAngles; }
		}

		// Setting the parent keeps the world position.
		public Transform parent {
			get { return parentTransform; }
			set { SetParent (value, true); }
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }

		public void SetParent (Transform newParent, bool worldPositionStays)
		{
			Vector3 world = position;
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			parentTransform = newParent;
			if (newParent != null)
				newParent.children.Add (this);
			if (worldPositionStays)
				position = world;
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public void SetAsLastSibling ()
		{
			SetSiblingIndex (int.MaxValue);
		}

		public void SetSiblingIndex (int index)
		{
			// A root transform is left where it is in this stub, while Unity reorders root objects
			// in the scene.
			if (parentTransform == null)
				return;
			parentTransform.children.Remove (this);
			parentTransform.children.Insert (Mathf.Clamp (index, 0, parentTransform.children.Count), this);
		}

		public void Rotate (Vector3 eulers)
		{
			eulerAngles = euler + eulers;
		}

		public void Rotate (float x, float y, float z)
		{
			Rotate (new Vector3 (x, y, z));
		}
	}

	public class RectTransform : Transform
	{
	}

	public class Collider : Behaviour
	{
		public virtual Bounds bounds { get { return new Bounds (transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		public override Bounds bounds {
			get {
				Vector3 scale = transform.lossyScale;
				// This box ignores the object's rotation, while Unity's bounds enclose the rotated
				// box in world space.
				return new Bounds (transform.position + Vector3.Scale (center, scale), Vector3.Abs (Vector3.Scale (size, scale)));
			}
		}
	}

	public struct Bounds
	{
		public Vector3 center, size;

		public Bounds (Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}

		public Vector3 min { get { return center - size / 2; } }
		public Vector3 max { get { return center + size / 2; } }

		public bool Intersects (Bounds other)
		{
			return min.x <= other.max.x && max.x >= other.min.x && min.y <= other.max.y && max.y >= other.min.y
				&& min.z <= other.max.z && max.z >= other.min.z;
		}
	}
}
