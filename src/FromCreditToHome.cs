/*
 * Loads the Home scene after reporting a home event; the clicked flag makes repeated taps do
 * nothing while the load is pending.
 */
using UnityEngine;

public class FromCreditToHome : MonoBehaviour {
	bool clicked;
	public void OnClickEventListener() {
		if (clicked) {
			return;
		}
		clicked = true;

		if (SceneControl.instance != null) {
			SceneControl.instance.ThrowData(0, "home");
		}
		Application.LoadLevel("Home");
	}
}
