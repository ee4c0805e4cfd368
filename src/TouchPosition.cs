/*
 * Lets the user drag this object: a press on it claims TouchScale.b, the object follows the
 * pointer each frame, and release or a second finger ends the drag.
 */
using UnityEngine;

public class TouchPosition : MonoBehaviour {
	bool touchOn;
	Ray ray;
	RaycastHit hit;
	Transform hitOb;
	public TouchScale touchS;
	int beTouch , preTouch;
	void Start () {
		beTouch = preTouch = Input.touchCount;
	}
	void Update () {
		preTouch = Input.touchCount;
		if(touchS.b == false && !touchOn){
			// && binds before ||: either a held mouse with no touches, or a touch count rising
			// from 0 to 1.
			if(Input.GetMouseButton(0) && preTouch == 0 || preTouch ==1 && beTouch == 0){
					ray = Camera.main.ScreenPointToRay(Input.mousePosition);
					Physics.Raycast(ray, out hit);
					if (hit.transform) {
						if (hit.transform == transform) {
							touchOn = true;
							hitOb = hit.transform;
							touchS.b = true;
						}
					}
			}
		}
		if(touchOn){
			if(!Input.GetMouseButton(0) && preTouch == 0  || preTouch > 1){
				touchOn = false;
				touchS.b = false;
			}
		}
		if(touchOn){
			hitOb.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y, 0)) ;
		}
		beTouch = preTouch;
	}
}
