/*
 * buttonCheck reloads the currently loaded scene, which resets everything in it.
 */
using UnityEngine;

public class ButtonCheck_4 : MonoBehaviour {

	public void buttonCheck () {
		Application.LoadLevel (Application.loadedLevel);
	}
}
