/*
 * Waits until the end of the first frame so the label has its laid-out height, then lowers its
 * anchor if that height exceeds 40.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SetPositionInLabel : MonoBehaviour {


	private UILabel label;
	void Awake()
	{
		label = GetComponent<UILabel>();
	}
	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForEndOfFrame ();
		if (label.height > 40)
			GetComponent<UIAnchor> ().relativeOffset.y = -0.1f;
	}
}
