/*
 * Orbits the camera around a target using touch drags. Horizontal drag changes yaw and vertical
 * drag changes pitch, which is clamped to yMinLimit..yMaxLimit. The camera is then placed distance
 * units back along the new rotation from the target. It only moves on frames with a moving touch.
 */
using System;
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Camera-Control/Mouse Orbit")]
public class Camera_rotation : MonoBehaviour {

	public Transform target;
	public float distance = 10.0f;
	public float xSpeed = 250.0f;
	public float ySpeed = 120.0f;
	public int yMinLimit = -20;
	public int yMaxLimit = 80;
	
	private float x = 0.0f;
	private float y = 0.0f;
	public int xsign = 1;
	
	// Use this for initialization
	public void Start () {
	
	}
	
	public void LateUpdate () {
			var relativePos = transform.TransformDirection (Vector3.up);
			var targetPos = target.transform.TransformDirection (Vector3.up);
			
			// Horizontal drag is reversed when the camera's up axis points against the target's up
			// axis, that is, when their dot product is negative.
			if (Vector3.Dot (relativePos, targetPos)>= 0){
				xsign = 1;
			}
			else{
				xsign = -1;
			}

			
			foreach(Touch t1 in Input.touches){
				if( t1.phase == TouchPhase.Moved){
					x += xsign*(t1.deltaPosition.x * xSpeed * 0.02f);
					y -= (t1.deltaPosition.y * ySpeed * 0.02f);
					
					y = ClampAngle(y, yMinLimit, yMaxLimit);
					
					Quaternion rotation = Quaternion.Euler(y, x, 0);
					Vector3 position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;
								
					transform.localRotation = rotation;
					transform.position = position;
				}				
			}
	}
	
	/// <summary>
	/// Wraps the angle once by 360 when it is beyond ±360, then clamps it. For example, 370 becomes
	/// 10 before the clamp.
	/// </summary>
	public static float ClampAngle (float angle, float min, float max) {
		if (angle < -360){
			angle += 360;
		}
		if (angle > 360) {
			angle -= 360;
		}
		return Mathf.Clamp(angle, min, max);
	}
}
