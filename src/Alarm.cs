/*
 * Makes this object's UI panel fully visible when StartAlarm is called, then hides it again 7.5
 * seconds later.
 */
using UnityEngine;
using System.Collections;

public class Alarm : MonoBehaviour {

	UIPanel p;
	// Use this for initialization
	void Start () {
		p = GetComponent<UIPanel>();
	}

	public void StartAlarm () {
		StartCoroutine (Alarming ());
	}
	
	IEnumerator Alarming(){
		p.alpha = 1f;
		yield return new WaitForSeconds (7.5f);
		p.alpha = 0f;
	}


}
