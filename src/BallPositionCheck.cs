/*
 * Polls once at the end of each frame, restarting the Check coroutine until posCheck, which
 * returns the private flag b, reports true.
 */
using UnityEngine;
using System.Collections;

public class BallPositionCheck : MonoBehaviour {
	private bool b = false;
	public Transform ball1;
	public Transform ball2;
	public Transform ball3;
	public Transform ball4;
	public Transform ball5;

	// Use this for initialization
	void Start () {
	
	}

	IEnumerator Check () {
	
		yield return new WaitForEndOfFrame();
		
		if(!posCheck()){
			StartCoroutine(Check());
		}

	}

	bool posCheck () {
		
		return b;
	}

}
