/*
 * Each frame while the Gravity object is active, sets isStart on all four arrow animators; this
 * code never sets it back to false.
 */
using UnityEngine;

public class ArrowAnimationCon : MonoBehaviour {
	public Gravity _Gravity;
	public Animator ArrowA;
	public Animator ArrowB;
	public Animator ArrowC;
	public Animator ArrowD;
	
	// Update is called once per frame
	void Update () {
		if (_Gravity.gameObject.active) {
			ArrowA.SetBool ("isStart", true);
			ArrowB.SetBool ("isStart", true);
			ArrowC.SetBool ("isStart", true);
			ArrowD.SetBool ("isStart", true);
		}
	}
}
