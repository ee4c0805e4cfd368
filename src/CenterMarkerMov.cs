/*
 * Moves this object toward targetPosition by Factor units per physics step and snaps onto the
 * target once it is within Factor.
 */
using UnityEngine;

public class CenterMarkerMov : MonoBehaviour {
	public Vector3 targetPosition;
	public float Factor = 0.02f;
	private Transform thisTransform;
	// Use this for initialization
	void Start () {
		thisTransform = transform;
		targetPosition = thisTransform.position;
	}

	void FixedUpdate(){
		if (targetPosition != thisTransform.position) {
			float dist = Vector3.Distance(thisTransform.position, targetPosition);
			// Snapping stops overshoot: with 0.015 left and Factor 0.02, the object lands exactly
			// on the target.
			if (dist <= Factor){
				thisTransform.position = targetPosition;
			} else {
				thisTransform.position += (targetPosition - thisTransform.position).normalized * Factor;
			}
		}
	}

}
