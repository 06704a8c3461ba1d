using System;
using UnityEngine;

[System.Serializable]
public class Rotate : MonoBehaviour {

	// Rotation speed.
	public Vector3 speed;

	/// <summary>
	/// A random starting angle keeps copies from turning in step.
	/// </summary>
	public void Start () {
	
		// Set initial random rotation.
		transform.Rotate(speed * UnityEngine.Random.Range(0.0f, 1.0f));
	}
	public void Update () {
	
		// Rotate the present gameObject.
		transform.Rotate(speed * Time.deltaTime);
	}
}
