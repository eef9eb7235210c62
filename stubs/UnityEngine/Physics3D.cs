// Stand-in for Unity's 3D physics bodies (Rigidbody and its enums, Collision): holds values,
// simulates nothing.
namespace UnityEngine
{
	[System.Flags]
	public enum RigidbodyConstraints
	{
		FreezePositionX = 2,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationZ = 64
	}

	public enum RigidbodyInterpolation { Extrapolate = 2 }

	public class Collision { }

	public class Rigidbody : Component
	{
		public float mass { get; set; } = 1f;
		public float angularDrag { get; set; } = 0.05f;
		public Vector3 velocity { get; set; }
		public bool freezeRotation { get; set; }
		public RigidbodyConstraints constraints { get; set; }
		public RigidbodyInterpolation interpolation { get; set; }

		/// <summary>
		/// These calls apply no force and velocity stays as set, whereas Unity's physics would move
		/// the body.
		/// </summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius) { }
		public void AddForceAtPosition(Vector3 force, Vector3 position) { }
		public void AddTorque(Vector3 torque) { }
		public void Sleep() { }
	}
}
