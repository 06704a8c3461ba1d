/*
 * Holding E moves the camera 0.5 units per frame along its forward axis while it is farther than 5
 * units from its parent. Holding R backs it off until it is 80 units away.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Camera_Distance : MonoBehaviour {

	
	public void Update () {
		if(Input.GetKey(KeyCode.E)){
			if(Vector3.Distance(transform.position, transform.parent.position) > 5){
			    transform.position = transform.position + transform.forward * 0.5f;
			}	
		} else if(Input.GetKey(KeyCode.R)){
			if(Vector3.Distance(transform.position, transform.parent.position) < 80){
			    transform.position = transform.position - transform.forward * 0.5f;
			}
		}
		
	}
}
