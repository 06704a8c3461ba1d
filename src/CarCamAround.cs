using System;
using UnityEngine;

[System.Serializable]
public class CarCamAround : MonoBehaviour {
	
	public Transform target;
	private float distance = 5.0f;
	private float heightDamping  = 2.0f;
	private float rotationDamping = 3.0f;
	private Vector3 lastPos = Vector3.zero;
	private Vector3 currentVelocity = Vector3.zero;
	private float wantedRotationAngle;
	public float rot;

	public void LateUpdate () {
		
		if(!target){
			return;
		}
		
		Vector3 curVelo = (target.position - lastPos) / Time.deltaTime;
		curVelo.y = 0.0f;
		lastPos = target.position;
		rot = rot + Time.deltaTime;
		// The angle falls 30 degrees per second from -45, circling the target once every 12
		// seconds.
		wantedRotationAngle = -45 - rot * 30;
        float wantedHeight = 1.25f;
		
		float currentRotationAngle =  transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		// The yaw is overwritten, so rotation isn't damped. Only height and position are smoothed.
		currentRotationAngle = wantedRotationAngle;
		
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		Vector3 pos = target.position;
		pos -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		pos.y = currentHeight;
		
		// Always look at the target	
		transform.position = Vector3.Lerp (transform.position, pos, Time.deltaTime * 10);
		// The camera aims at the target's ground point (y = 0), not its centre.
		Vector3 targ = target.position;
		targ.y = 0.0f;
		
		 transform.LookAt (targ);
		
	}
}
