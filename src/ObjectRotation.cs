using UnityEngine;

public class ObjectRotation : MonoBehaviour {

	public Transform target;
	
	// Update is called once per frame
	void Update () {
		// Turns to face target every frame, with world down as the up hint.
		transform.LookAt(target, Vector3.down);
	}
}
