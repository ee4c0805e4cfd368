/*
 * Makes this object's UI Button interactable when OnClick is called.
 */
using UnityEngine;

public class NoGravityActive : MonoBehaviour {

	public void OnClick(){
		GetComponent<UnityEngine.UI.Button>().interactable = true;
	}
}
