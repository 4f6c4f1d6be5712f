// Stand-in for the Unity engine: Transform (hierarchy, local and world position, rotation, scale).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform p;
		internal readonly List<Transform> kids = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			get { return p == null ? localPosition : p.TransformPoint(localPosition); }
			set { localPosition = p == null ? value : p.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return p == null ? localRotation : p.rotation * localRotation; }
			set { localRotation = p == null ? value : Quaternion.Inverse(p.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		/// <summary>
		/// lossyScale here multiplies the parents' local scales axis by axis and leaves out their
		/// rotations, which Unity's lossyScale takes into account, so under a rotated parent with
		/// uneven scale the two give different values.
		/// </summary>
		public Vector3 lossyScale { get { return p == null ? localScale : Vector3.Scale(p.lossyScale, localScale); } }
		public Transform parent { get { return p; } set { SetParent(value); } }
		public Transform root { get { return p == null ? this : p.root; } }
		public int childCount { get { return kids.Count; } }

		public Transform GetChild(int index) { return kids[index]; }
		public Transform FindChild(string name) { return kids.Find(k => k.name == name); }
		public IEnumerator GetEnumerator() { return kids.ToArray().GetEnumerator(); }

		// Keeps the world position, rotation and scale unless told not to.
		public void SetParent(Transform parent, bool worldPositionStays = true)
		{
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			if (p != null) p.kids.Remove(this);
			p = parent;
			if (p != null) p.kids.Add(this);
			if (!worldPositionStays) return;
			position = pos;
			rotation = rot;
			localScale = p == null ? scale : Div(scale, p.lossyScale);
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			point = localPosition + localRotation * Vector3.Scale(localScale, point);
			return p == null ? point : p.TransformPoint(point);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			if (p != null) point = p.InverseTransformPoint(point);
			return Div(Quaternion.Inverse(localRotation) * (point - localPosition), localScale);
		}

		static Vector3 Div(Vector3 a, Vector3 b)
		{
			return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
		}
	}
}
