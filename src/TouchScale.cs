/*
 * Scales obTransform with a two-finger pinch, or with a vertical mouse drag when no touch has ever
 * been seen. The x scale stays between 2 and 11, and the object rises as it grows. Nothing happens
 * while b or ScriptPanel.isOn is set.
 */
using UnityEngine;

public class TouchScale : MonoBehaviour {

	public Transform obTransform;
	private float factor;
	private float currentDist;
	private float prevDist;
	private Vector3 prevPosition;
	private Vector3 currentPosition;
	public bool b = false;

	private bool touchFlag = false;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		if (b) return;
		if (ScriptPanel.isOn) return;

		// Once set, touchFlag stays true, so mouse input is ignored from then on.
		if (Input.touchCount > 0)touchFlag = true;
		if(Input.touchCount == 2)
		{
			if(Input.touches[0].phase == TouchPhase.Began || Input.touches[1].phase == TouchPhase.Began)
			{
				// A new touch only records the starting distance; scaling begins on the next
				// frame.
				currentDist = Vector3.Distance(Input.touches[0].position, Input.touches[1].position);
			} else if (Input.touches[0].phase != TouchPhase.Ended && Input.touches[1].phase != TouchPhase.Ended){
				currentDist = Vector3.Distance(Input.touches[0].position, Input.touches[1].position);
				
				float distFactor = currentDist / prevDist;
				// The square root damps the change: fingers spreading from 100 to 144 pixels give
				// a factor of 1.2.
				factor = Mathf.Sqrt(distFactor);

				// A step that would leave the 2 to 11 range is skipped entirely, not clamped.
				if (obTransform.localScale.x * factor <= 11) {
					if(obTransform.localScale.x * factor >= 2){
						obTransform.localScale *= factor;
						// x is forced to 0. For example, scale 5 with factor 1.2 becomes 6, and y
						// rises by 6 × 0.2 / 2 = 0.6.
						obTransform.position = new Vector3 (0, obTransform.position.y + obTransform.localScale.x * (factor - 1) / 2, obTransform.position.z); 
					}
				}
			}
			prevDist = currentDist;
		}

		if (touchFlag) return;

		if (Input.GetMouseButtonDown (0) && Input.touchCount == 0) {
			currentPosition = prevPosition = Input.mousePosition;
		}
		if (Input.GetMouseButton (0) && Input.touchCount == 0) {
			
			currentPosition = Input.mousePosition;
			
			// Each pixel of upward drag adds 1% before the square root, so dragging up 21 pixels
			// gives sqrt(1.21) = 1.1.
			float distFactor = 1f + (currentPosition.y - prevPosition.y) * 0.01f;
			
			factor = Mathf.Sqrt(distFactor);
			if (obTransform.localScale.x * factor <= 11) {
				if(obTransform.localScale.x * factor >= 2){
					obTransform.localScale *= factor;
					obTransform.position = new Vector3 (0, obTransform.position.y + obTransform.localScale.x * (factor - 1) / 2, obTransform.position.z); 
				}
			}
			
			prevPosition = currentPosition;
		}
	}


}
