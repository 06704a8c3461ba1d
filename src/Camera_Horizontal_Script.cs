/*
 * Moves this object onto the target's world position every frame and leaves its rotation
 * untouched.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Camera_Horizontal_Script : MonoBehaviour {
	
	public Transform Target_Transform;
	
	public void Update () {
			transform.position = Target_Transform.position;
	}
}
