/*
 * Anim_Off sets the Touched flag on this object's Animator back to false.
 */
using UnityEngine;

public class TouchEffect2 : MonoBehaviour {
	
	public void Anim_Off(){
		this.GetComponent<Animator>().SetBool ("Touched", false);
	}
}
