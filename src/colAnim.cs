/*
 * Each FixedUpdate, sets the animator bool isCol when the target body's collisionFlag turns from
 * false to true; isColFalse clears it.
 */
using UnityEngine;

public class colAnim : MonoBehaviour {
	private Animator animator;
	public NewtonBody targetBody;
	private bool beforeFalg;
	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
		beforeFalg = targetBody.collisionFlag;
	}
	
	void FixedUpdate () {
		if(!beforeFalg && targetBody.collisionFlag){
			animator.SetBool("isCol", true);
		}
		beforeFalg = targetBody.collisionFlag;

	}
	public void isColFalse(){
		animator.SetBool("isCol", false);
	}
}
