// A stand-in for the Unity engine: bodies, colliders, joints and materials. There is no physics solver.
using System.Collections.Generic;

namespace UnityEngine {

	public class Rigidbody : Component {
		public float maxAngularVelocity = 7;
		/// <summary>
		/// Only stored here, so nothing slows the body, unlike Unity's physics step.
		/// </summary>
		public float drag;
		public Vector3 angularVelocity;

		// Unit inertia: the torque, turned to world axes, changes the angular velocity over the frame.
		public void AddRelativeTorque (float x, float y, float z) {
			// Changes angularVelocity at once, whereas Unity applies torque in the next physics
			// step.
			angularVelocity = angularVelocity + transform.TransformDirection(new Vector3(x, y, z)) * Time.deltaTime;
			float speed = Vector3.Distance(angularVelocity, Vector3.zero);
			if(speed > maxAngularVelocity){
				angularVelocity = angularVelocity * (maxAngularVelocity / speed);
			}
		}
	}

	public static class Physics {
		static bool[,] ignored = new bool[32, 32];

		public static void IgnoreLayerCollision (int layer1, int layer2, bool ignore) {
			ignored[layer1, layer2] = ignore;
			ignored[layer2, layer1] = ignore;
		}

		public static bool GetIgnoreLayerCollision (int layer1, int layer2) {
			return ignored[layer1, layer2];
		}
	}

	public class BoxCollider : Component {
		public Vector3 center;
	}

	public class Collision {
		public GameObject gameObject;
		public Vector3 relativeVelocity;
	}

	public class Joint : Component {
	}

	public class HingeJoint : Joint {
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class Material : Object {
		Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetFloat (string name, float value) {
			floats[name] = value;
		}

		public float GetFloat (string name) {
			float value;
			floats.TryGetValue(name, out value);
			return value;
		}
	}
}
