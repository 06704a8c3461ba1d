/*
 * Update is empty, so this component does nothing while attached.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Camera_Vertical_Script : MonoBehaviour {

	public void Update () {
	}
}
