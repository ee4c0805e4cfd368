using UnityEngine;

public class FromCreditToHome : MonoBehaviour {
	/// <summary>
	/// Blocks repeat clicks so the scene change is reported and Home is loaded only once.
	/// </summary>
	bool b;
	public void OnClickEventListener() {
		if (b) {
			return;
		}
		b = true;

		if (SceneControl.instance != null) {
			SceneControl.instance.ThrowData(0, "home");
		}
		Application.LoadLevel("Home");
	}
}
