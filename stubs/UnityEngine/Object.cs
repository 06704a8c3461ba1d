// A stand-in for the Unity engine: objects, components and the transform hierarchy, with no scene.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {

		/// <summary>
		/// Removes a component at once and does nothing for a GameObject, whereas Unity destroys
		/// either, after the current update loop.
		/// </summary>
		public static void Destroy (Object obj) {
			if(obj is Component component){
				component.gameObject.components.Remove(component);
			}
		}

		/// <summary>
		/// True for any non-null reference here, even a destroyed component, whereas in Unity a
		/// destroyed object converts to false.
		/// </summary>
		public static implicit operator bool (Object obj) {
			return obj != null;
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> live = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string name;
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			live.Add(this);
		}

		/// <summary>
		/// Runs no Awake here, unlike Unity, so callers call Awake or Start themselves.
		/// </summary>
		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject Find (string name) {
			return live.FindLast(g => g.name == name);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }
		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
		public HingeJoint hingeJoint { get { return (HingeJoint)GetComponent(typeof(HingeJoint)); } }

		public Component GetComponent (Type type) {
			return gameObject.components.Find(c => type.IsInstanceOfType(c));
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
	}

	public class AddComponentMenuAttribute : Attribute {
		public AddComponentMenuAttribute (string menuName) {
		}
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.Euler(0, 0, 0);

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		internal Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformDirection (Vector3 direction) {
			return rotation * direction;
		}

		public void Rotate (Vector3 eulers) {
			localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
		}

		public void LookAt (Vector3 worldPosition) {
			Vector3 d = worldPosition - position;
			float pitch = Mathf.Atan2(-d.y, (float)Math.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg;
			rotation = Quaternion.Euler(pitch, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}

		public Transform Find (string name) {
			GameObject child = GameObject.live.Find(g => g.transform.parent == this && g.name == name);
			return child == null ? null : child.transform;
		}
	}
}
