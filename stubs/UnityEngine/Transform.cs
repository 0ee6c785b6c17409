// Stand-in for the Unity engine (not Unity's code): transforms with a world pose taken from the parent chain.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		Vector3 LossyScale() { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.LossyScale(), localScale); }

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.LossyScale(), localPosition); }
			set
			{
				if (parentTransform == null) { localPosition = value; return; }
				Vector3 p = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position), s = parentTransform.LossyScale();
				localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		// Keeps the world pose when the parent changes, as Unity does.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// Only position and rotation are kept. localScale is left as it was, whereas Unity
				// also adjusts it to keep the world scale.
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public int childCount { get { return children.Count; } }
		public int GetChildCount() { return children.Count; }
		public Transform GetChild(int index) { return children[index]; }

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public void Translate(Vector3 translation) { position = position + rotation * translation; }
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.magnitude < 1e-6f) return;
			d = d.normalized;
			rotation = Quaternion.Euler(-System.MathF.Asin(d.y) * Quaternion.Deg, System.MathF.Atan2(d.x, d.z) * Quaternion.Deg, 0);
		}

		internal Transform ConvertTo(Transform t)
		{
			t.owner = owner;
			t.localPosition = localPosition; t.localRotation = localRotation; t.localScale = localScale;
			t.parentTransform = parentTransform;
			if (parentTransform != null) parentTransform.children[parentTransform.children.IndexOf(this)] = t;
			foreach (Transform c in children) { c.parentTransform = t; t.children.Add(c); }
			owner.components[0] = t;
			return t;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}
}
