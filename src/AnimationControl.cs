/*
 * From Start, waits frame seconds and then enables this object's Animator, so its animation begins
 * late.
 */
using UnityEngine;
using System.Collections;

public class AnimationControl : MonoBehaviour {
		
	public float frame;
	
	// Use this for initialization
	void Start () {
		StartCoroutine (StartAnim ());
	}
	
	IEnumerator StartAnim(){
		yield return new WaitForSeconds (frame);
		GetComponent<Animator>().enabled = true;
	}
}
