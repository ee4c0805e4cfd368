/*
 * While rotateFlag holds, spins itself and panel in opposite senses at 360 / period degrees a
 * second, 36 for period 10.
 */
using UnityEngine;

public class RotatePlane : MonoBehaviour {
	public Transform panel;
	public bool rotateFlag = true;
	public int period = 10;
	
	void FixedUpdate(){
		if(rotateFlag){
			gameObject.transform.Rotate(0, -360f / period * Time.deltaTime, 0);
			panel.Rotate(0, 0, 360f / period * Time.deltaTime);
		}
	}
}
