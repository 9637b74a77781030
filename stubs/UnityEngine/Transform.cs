// Stand-in for the Unity engine's Transform: not Unity's code. Position and rotation follow the
// parent (scale does not); y is up and rotations are left-handed, as in Unity.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Derives world position and rotation by walking up the parent chain; the parent setter keeps
	/// each child list in step.
	/// </summary>
	public class Transform : Component
	{
		Transform mParent;
		internal readonly List<Transform> maChildren = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Keeps the world position and rotation, as Unity's parent setter does.
		public Transform parent
		{
			get { return mParent; }
			set
			{
				Vector3 lPosition = position;
				Quaternion lRotation = rotation;
				mParent?.maChildren.Remove(this);
				mParent = value;
				mParent?.maChildren.Add(this);
				position = lPosition;
				rotation = lRotation;
			}
		}

		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.position + mParent.rotation * localPosition; }
			set { localPosition = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * (value - mParent.position); }
		}

		public Quaternion rotation
		{
			get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
			set { localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value); }
		}

		public Vector3 right
		{
			get { return rotation * Vector3.right; }
		}

		public Transform root
		{
			get { return mParent == null ? this : mParent.root; }
		}

		public int childCount
		{
			get { return maChildren.Count; }
		}

		public Transform GetChild(int lnIndex)
		{
			return maChildren[lnIndex];
		}

		/// <summary>
		/// Ignores this transform's own localScale, unlike Unity, which also divides by the scale.
		/// </summary>
		public Vector3 InverseTransformPoint(Vector3 lPoint)
		{
			return Quaternion.Inverse(rotation) * (lPoint - position);
		}

		public void Rotate(float lrX, float lrY, float lrZ)
		{
			localRotation = localRotation * Quaternion.Euler(lrX, lrY, lrZ);
		}

		public void LookAt(Vector3 lTarget)
		{
			rotation = Quaternion.LookRotation(lTarget - position);
		}
	}
}
