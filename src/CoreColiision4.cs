/*
 * Drives a center body's animator and a set of orbiting bodies. A trigger entry or a touched()
 * call each sets one animator bool and its flag, and neither acts while either flag is set.
 * objectsFarAway records start positions and sets farFlag, so FixedUpdate pushes the bodies
 * outward. When that push ends, isTouchedFalse clears the touch state and relaunches the bodies,
 * deferred through keepFlag while the mouse button is held.
 */
using UnityEngine;

public class CoreColiision4 : MonoBehaviour {

	public Animator PlanetCenter;
	public bool colFlag;
	public bool touchFlag;
	public bool farFlag;
	
	float movingFactor;
	public GameObject[] objects;

	public Vector3[] obPosition;
	public int size;

	private bool tutoDoneFlag = false;

	public bool keepFlag = false;
	public bool isKeepFlag = false;

	// Use this for initialization
	void Start () {
		obPosition = new Vector3[size];
		for(int i=0; i<size; i++){
			// Each of the first size objects must carry a PinPointTransform, which gets its array
			// position as index.
			objects[i].GetComponent<PinPointTransform>().index = i;
		}
	}

	void OnTriggerEnter(){
		if(!colFlag && !touchFlag){
			PlanetCenter.SetBool("isCollision", true);
			colFlag = true;
			if(!tutoDoneFlag){
				TutorialPanel.goFlag = true;
				tutoDoneFlag = true;
			}
		}
	}
	public void touched(){
		if(!colFlag && !touchFlag){
			PlanetCenter.SetBool("isTouched", true);
			touchFlag = true;
		}
	}
	public void objectsFarAway(){
		for(int i=0; i<size; i++){
			if(!objects[i].GetComponent<NewtonBody>().collisionFlag){
				obPosition[i] = objects[i].transform.position;
			}else{
				// Bodies already flagged as colliding start from their direction away from this
				// object, scaled to length 3.5.
				obPosition[i] = (objects[i].transform.position - transform.position).normalized*3.5f;
			}
			objects[i].GetComponent<NewtonBody>().collisionFlag = true;
		}
		farFlag = true;
	}

	public void IsCollisionReset(){
		PlanetCenter.SetBool("isCollision", false);
		colFlag = false;
	}

	public void isTouchedFalse(){
		PlanetCenter.SetBool("isTouched", false);
		for(int i=0; i<size; i++){
			objects[i].GetComponent<NewtonBody>().collisionFlag = false;
			objects[i].GetComponent<NewtonBody>().velocity = transform.position - objects[i].transform.position.normalized*5;
		}		
		touchFlag = false;
	}

	void FixedUpdate () {
		if(farFlag){
			for(int i=0; i<size; i++){
				objects[i].transform.position = Vector3.Lerp(obPosition[i], obPosition[i].normalized*5.0f, movingFactor);
				// Zeroing x keeps every body in the y-z plane.
				objects[i].transform.position = new Vector3(0f, objects[i].transform.position.y, objects[i].transform.position.z);
			}	
			// One step per FixedUpdate, so every body lerps by the same factor and the push ends
			// after 25 steps.
			movingFactor += 0.04f;
			if(movingFactor >= 1.0f){
				farFlag = false;
				movingFactor = 0.0f;
				if(!Input.GetMouseButton(0)){
					isTouchedFalse();
				}else{
					keepFlag = true;
				}
			}
		}
		if(keepFlag){
			if(!Input.GetMouseButton(0)){
				isTouchedFalse();
				keepFlag = false;
			}
		}
	}
}
