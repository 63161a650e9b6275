// Stand-in of the Unity engine: Rigidbody (integrated by Physics each fixed step; forces added are applied at the next step).
using System;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public float mass = 1f;
		public float drag;
		public float angularDrag = 0.05f;
		public bool useGravity = true;
		public bool isKinematic;
		public RigidbodyConstraints constraints;
		public float maxAngularVelocity = 7f;
		[field: NonSerialized] public Vector3 velocity { get; set; }
		[field: NonSerialized] public Vector3 angularVelocity { get; set; }
		[NonSerialized] internal Vector3 _acceleration;
		[NonSerialized] internal Vector3 _velocityChange;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }

		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			switch (mode)
			{
				case ForceMode.Force: _acceleration += force / mass; break;
				case ForceMode.Acceleration: _acceleration += force; break;
				case ForceMode.Impulse: _velocityChange += force / mass; break;
				default: _velocityChange += force; break;
			}
		}
	}
}
