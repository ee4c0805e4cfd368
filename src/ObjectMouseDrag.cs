/*
 * Lets the player drag this body with the mouse or a single touch and fling it at a target. A drag
 * begins only in StateSystem state 1 with a raycast hit on this body; a hit on the target calls
 * its touched() instead. While held, the body follows the pointer with zero velocity; on release
 * it moves toward the target at speed 20.
 */
using UnityEngine;

public class ObjectMouseDrag : MonoBehaviour {
	public StateSystem StateSystem;
	private NewtonBody body;
	public Vector3 positionTemp;
	float basicZ;
	float radius;

	public Vector3 radiusFactor;

	public GameObject target;
	public bool isClick = false;
	public bool isTouch = false;
	private Ray ray;
	private RaycastHit hitObj = new RaycastHit();

	// Use this for initialization
	void Start () {
		body = GetComponent<NewtonBody>();
		// radius is half the target's x scale plus 1.2; for example, scale 4 gives 3.2.
		radius = target.transform.localScale.x/2 + 1.2f;
		// The x distance to the camera serves as the depth passed to ScreenToWorldPoint.
		basicZ = Mathf.Abs(transform.position.x-Camera.main.transform.position.x);
	}

	void Update () {

		if((StateSystem.State == 1)){
			if(!isClick && Input.GetMouseButtonDown(0)){
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				Physics.Raycast(ray,out hitObj);
				if(hitObj.transform){
					if(hitObj.transform.gameObject == gameObject){
						isClick = true;
					}else if(hitObj.transform.gameObject == target){
						target.GetComponent<CoreColiision4>().touched();
					}
				}
			}
		}
		if(isClick){
			// Release sets a velocity toward the target scaled to length 20: an offset of (0, 3,
			// 4) becomes (0, 12, 16).
			if(Input.GetMouseButtonUp(0)){
				body.velocity = target.transform.position - transform.position;
				body.velocity = body.velocity/Vector3.Magnitude(body.velocity);
				body.velocity = body.velocity * 20;
				isClick = false;
			}
		}
		if(isClick){
			if(Input.GetMouseButton(0)){
				body.collisionFlag = false;
				body.velocity = Vector3.zero;
				positionTemp = Camera.main.ScreenToWorldPoint(
					new Vector3(Input.mousePosition.x, Input.mousePosition.y, basicZ));				

				// A point within radius of the world origin is replaced by its direction from the
				// target, scaled to radius.
				if(positionTemp.magnitude <= radius && positionTemp.magnitude >= -radius){
					positionTemp = (positionTemp - target.transform.position).normalized*radius;
				}
				radiusFactor = target.transform.position - positionTemp;
				// A point 8.5 or more from the target is pulled to length 8.5 along its direction
				// from the origin.
				if(radiusFactor.magnitude >= 8.5f){
					transform.position = positionTemp.normalized*8.5f;
				}else{
					transform.position = positionTemp;
				}
			}
		}
		// With exactly one touch, this repeats the mouse path using the touch's Began, Ended and
		// Moved phases.
		if(Input.touchCount == 1){
			if((StateSystem.State == 1)){
				if(!isTouch && Input.touches[0].phase == TouchPhase.Began){
					ray = Camera.main.ScreenPointToRay(Input.mousePosition);
					Physics.Raycast(ray,out hitObj);
					if(hitObj.transform){
						if(hitObj.transform.gameObject == gameObject){
							isTouch = true;
						}else if(hitObj.transform.gameObject == target){
							target.GetComponent<CoreColiision4>().touched();
						}
					}
				}
			}
			if(isTouch){
				if(Input.touches[0].phase == TouchPhase.Ended){
					body.velocity = target.transform.position - transform.position;
					body.velocity = body.velocity/Vector3.Magnitude(body.velocity);
					body.velocity = body.velocity * 20;
					isTouch = false;
				}
			}
			if(isTouch){
				if(Input.touches[0].phase == TouchPhase.Moved){
				body.collisionFlag = false;
				body.velocity = Vector3.zero;
				positionTemp = Camera.main.ScreenToWorldPoint(
					new Vector3(Input.mousePosition.x, Input.mousePosition.y, basicZ));				

				if(positionTemp.magnitude <= radius && positionTemp.magnitude >= -radius){
					positionTemp = (positionTemp - target.transform.position).normalized*radius;
				}
				radiusFactor = target.transform.position - positionTemp;
				if(radiusFactor.magnitude >= 8.5f){
					transform.position = positionTemp.normalized*8.5f;
				}else{
					transform.position = positionTemp;
				}
				}
			}
		}
	}//update
}
