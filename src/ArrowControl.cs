/*
 * OnClick deactivates every GameObject in arrows; an empty array does nothing.
 */
using UnityEngine;

public class ArrowControl : MonoBehaviour {
	public GameObject[] arrows;
	
	
	public void OnClick() {
		foreach (GameObject arrow in arrows) {
			arrow.SetActive (false);
		}
	}	
}
