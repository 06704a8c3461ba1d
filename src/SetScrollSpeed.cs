/*
 * Accumulates time scaled by speed, negated when flipDirection is set, and passes the total to the
 * material's _EnvTimer shader property.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SetScrollSpeed : MonoBehaviour {
		public bool flipDirection;
		public float speed;
		private float timer;

	public void Update () {
			timer = timer + (!flipDirection ? Time.deltaTime * speed : Time.deltaTime * -speed);
			renderer.material.SetFloat("_EnvTimer", timer);
	}
}
