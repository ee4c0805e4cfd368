using UnityEngine;

public class camera_collision : MonoBehaviour {
	public Animator camera;
	public NewtonBody planet;
	
	// Update is called once per frame
	void Update () {
		// The flag is only ever set here; animOff must clear it.
		if (planet.collisionFlag){
			camera.SetBool ("collisionFlag", true);
		}
	}

	public void animOff() { camera.SetBool ("collisionFlag", false); }
}
