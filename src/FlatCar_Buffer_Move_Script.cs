/*
 * Animates a sprung buffer. While a collider named "Buffer_Base" stays in contact, the child
 * "Buffer" and this BoxCollider's centre slide along local z at a step taken from the impact
 * speed. After contact ends they ease back by 0.003 per frame. Reverse flips the sign for cars
 * turned 180 degrees.
 */
using System;
using UnityEngine;

[System.Serializable]
public class FlatCar_Buffer_Move_Script : MonoBehaviour {
	
	public bool Buffer_Flag;
	public Transform Buffer;
	public BoxCollider Buffer_Collider;
	public float Velocity;
	public int Reverse = 1;
	
	public void Start () {
		
		Buffer= transform.Find("Buffer");
		Buffer_Collider = (BoxCollider)GetComponent(typeof(BoxCollider));
		
		if(transform.localEulerAngles.y == 180){
			Reverse = -1;
		}
	}
	
	public void OnCollisionStay ( Collision collision  ){
		
		if(collision.gameObject.name == "Buffer_Base"){
			
			Buffer_Flag = true;
			
			// For example, a relative z velocity of 5 gives a step of 0.05 per frame, which is
			// negated when Reverse is -1.
			Velocity = Mathf.Abs( collision.relativeVelocity.z ) / 100 * Reverse;
		}
		
	}
	
	public void OnCollisionExit () {
		
		Buffer_Flag = false;
	}
	
	public void Update () {
		
		if(Buffer_Flag == true && Buffer.localPosition.z * Reverse < 0.14f){
			Vector3 bufferPos = Buffer.localPosition;
			bufferPos.z += Velocity;
			Buffer.localPosition = bufferPos;
			Vector3 colliderCenter = Buffer_Collider.center;
			colliderCenter.z += Velocity;
			Buffer_Collider.center = colliderCenter;
		}else if(Buffer.localPosition.z > -0.14f){
			Vector3 bufferPos = Buffer.localPosition;
			bufferPos.z -= 0.003f;
			Buffer.localPosition = bufferPos;
			Vector3 colliderCenter = Buffer_Collider.center;
			colliderCenter.z -= 0.003f;
			Buffer_Collider.center = colliderCenter;
		}
	}
}
