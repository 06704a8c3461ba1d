using System;
using UnityEngine;

[System.Serializable]
public class TouchControl : MonoBehaviour {

	// SteeringControl sets this when a finger takes the wheel.
	public static bool controle_active;
}
