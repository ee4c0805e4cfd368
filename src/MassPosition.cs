/*
 * Each frame sets this body's mass to its x scale squared times 250, so scale 2 gives 1000; after
 * MassPOnClick the next frame instead sets mo3.b and skips the mass update.
 */
using UnityEngine;

public class MassPosition : MonoBehaviour {
	public Transform thisTransform;
	public NewtonBody planet; 
	NewtonBody thisBody;
	float scaleFactor;
	bool StartChk;
	public TouchScale mo3;
	float basicScale;
	void Start () {
		thisTransform = transform;
		thisBody = GetComponent<NewtonBody> ();

		basicScale = transform.localScale.x;
	}
	
	// Update is called once per frame
	void Update () {
		if(StartChk == true){
			mo3.b = true;
			StartChk = false;
		}else{
			scaleFactor = thisTransform.localScale.x;
			
			thisBody.mass = scaleFactor * scaleFactor * 1000 / 4;
		}
	}
	
	public void MassPOnClick(){
		StartChk = true;
	}
}
