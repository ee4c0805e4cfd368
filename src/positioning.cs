/*
 * Once go is set and the parent is named Union(Clone), slides this object from its local position
 * to its parent's origin over about 50 physics steps, then destroys it.
 */
using UnityEngine;

public class positioning : MonoBehaviour {
	private const int STATE_NONE = 0;
	private const int STATE_MOVE = 1;
	private const int STATE_DESTROY = 2;
	public bool go = false;
	public int State = STATE_NONE;
	private float factor;
	private Transform thisTransform;
	private Vector3 thisPosition;
	
	// Use this for initialization
	void Start () {
		thisTransform = transform;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		stateCheck ();
		work ();
	}
	
	private void stateCheck() {
		if (go == true && State == STATE_NONE && transform.parent.gameObject.name == "Union(Clone)") {
			thisPosition = thisTransform.localPosition;
			State = STATE_MOVE;
		}
		if ((State == STATE_MOVE) && (thisTransform.localPosition == Vector3.zero)) {
			State = STATE_DESTROY;
		}
	}
	
	private void work() {
		switch (State) {
		case STATE_MOVE :
			// factor rises by 0.02 per step and is capped at 1. Lerp therefore ends exactly at
			// zero, which lets the check in stateCheck switch to destroy.
			factor += .02f;
			if (factor >= 1)factor = 1;
			thisTransform.localPosition = Vector3.Lerp(thisPosition, Vector3.zero, factor);
			break;
		case STATE_DESTROY :
			Destroy(gameObject);
			break;
		}
	}
}
