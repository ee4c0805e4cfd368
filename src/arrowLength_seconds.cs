/*
 * Scales arrow models each physics step to show the body's speed and the pull from centerBody.
 */
using UnityEngine;

public class arrowLength_seconds : MonoBehaviour {

	public Transform velocity;
	public Transform acceleration;
	public Transform movement;
	public Transform velocity_change;


	private NewtonBody thisBody;
	public NewtonBody centerBody;

	private float velMag;
	private float accelMag;
	private float moveMag;

	public Transform arrow;
	// Use this for initialization
	void Start () {

		thisBody = GetComponent<NewtonBody>();

		
	}
	
	void FixedUpdate () {

		velMag = thisBody.velocity.magnitude;
	
		velMag*= 0.3f;
		

		velocity.localScale = new Vector3(velMag,velMag,velMag);

		arrow.localPosition = new Vector3 (-0.14f, 0f, 1.6f);
		velMag = thisBody.velocity.magnitude;
		velMag *= 0.5f;
		velocity_change.localScale = new Vector3(velMag,velMag,velMag*1f);

		Vector3 dir = thisBody.transform.position - centerBody.transform.position;
		// Pull is 0.01·mass/r², then ×0.3. Mass 1000 at r 10 gives 0.1 × 0.3 = 0.03, and mass 0
		// hides the arrow.
		accelMag = 0.01f * centerBody.mass/dir.sqrMagnitude;

		accelMag*= 0.3f;
		
		if(centerBody.mass != 0f)
			acceleration.localScale = new Vector3(2f,accelMag,accelMag);
		else
			acceleration.localScale = Vector3.zero;


		// Uses velMag after its 0.5 rescale, like a vector-sum length: velMag 3 and accelMag 4
		// give 5 × 0.9 = 4.5.
		moveMag = Mathf.Sqrt(velMag*velMag + accelMag*accelMag);
		moveMag*=0.9f;
		movement.localScale = new Vector3(moveMag,moveMag,moveMag);
		
	}
}
