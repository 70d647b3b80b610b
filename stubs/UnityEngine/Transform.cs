// Stand-in for the Unity engine's Transform: the hierarchy, and positions with scale (no rotation).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform mParent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Transform parent
		{
			get { return mParent; }
			set
			{
				bool was = gameObject.activeInHierarchy;
				if(mParent != null)
					mParent.children.Remove(this);
				// Unity keeps the world position when the parent changes, but this stub keeps
				// localPosition, so position shifts with the new parent.
				mParent = value;
				if(value != null)
					value.children.Add(this);
				gameObject.Refresh(was);
			}
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void DetachChildren()
		{
			foreach(Transform child in children.ToArray())
				child.parent = null;
		}

		public bool IsChildOf(Transform other)
		{
			return this == other || (mParent != null && mParent.IsChildOf(other));
		}

		Vector3 lossyScale
		{
			get { return mParent == null ? localScale : Vector3.Scale(mParent.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.position + Vector3.Scale(mParent.lossyScale, localPosition); }
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 s = lossyScale;
			Vector3 d = point - position;
			return new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
		}
	}
}
