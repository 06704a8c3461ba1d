/*
 * When the z tilt passes 30 degrees either way, destroys the hinge joint and then this script.
 */
using System;
using UnityEngine;

[System.Serializable]
public class FlatCar_HingeJoint_Break_Script : MonoBehaviour {

	public void Update () {
		
		if( transform.eulerAngles.z > 30.0f && transform.eulerAngles.z < 330.0f ){
			Destroy( hingeJoint );
			Destroy( this );
		}

	}

}
