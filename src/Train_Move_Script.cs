/*
 * While Flag is set, the x position of TrainSpeedControl drives the train. Between -1 and 3, drag
 * is raised to 5 as a brake. Elsewhere, drag is 1 and torque about local x scales with that
 * position.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Train_Move_Script : MonoBehaviour {
	
	public bool Flag;
	public GameObject TrainSpeedControl;
	
	public void Start () {
		
		rigidbody.maxAngularVelocity = 200.0f;
		
		Physics.IgnoreLayerCollision( 0 , 8 , true );
		Physics.IgnoreLayerCollision( 8 , 8 , false );
		TrainSpeedControl = GameObject.Find( "TrainSpeedControl" );
		
	}
	
	public void Update () {
		
		if(Flag == true){
			
			if(TrainSpeedControl.transform.position.x > -1 && TrainSpeedControl.transform.position.x < 3){
				rigidbody.drag = 5;
				return;
			}
			
			rigidbody.drag = 1;
			rigidbody.AddRelativeTorque(TrainSpeedControl.transform.position.x * 10000, 0 ,0);
		}
		
	}
	
}
