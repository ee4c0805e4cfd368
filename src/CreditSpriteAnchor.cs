/*
 * Enables the UIAnchor only after the end of the first frame has been reached.
 */
using UnityEngine;
using System.Collections;

public class CreditSpriteAnchor : MonoBehaviour {
	IEnumerator Start () {
		yield return new WaitForEndOfFrame();
		GetComponent<UIAnchor>().enabled = true;
	}
}
