/*
 * Reloads the scene and uses a static field to carry the script panel's state across the reload.
 */
using UnityEngine;

public class buttonCheck_2 : MonoBehaviour {

	public ScriptPanel script;
	public static int scriptStateCheck = 1;

	// Use this for initialization
	void Start () {
		if (scriptStateCheck != 1) {
			// Start replays NextState to restore that state; for example, state 3 calls it twice.
			for (int i = scriptStateCheck - 1; i > 0; i--) {
				script.NextState();
			}
		}
	}
	
	public void buttonCheck () {
		TutorialPanel.noFlag = true;
		scriptStateCheck = script.State_get;
		Application.LoadLevel (Application.loadedLevel);
	}
}
