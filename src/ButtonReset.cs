/*
 * Restarts the current scene after reporting a reset event and restoring the time scale and the
 * shared static flags that other scripts read.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonReset : MonoBehaviour
{
	public UnityEngine.UI.Button buttonReset;
	
	public void OnClickButtonReset()
	{
		if (SceneControl.instance != null) {
			SceneControl.instance.ThrowData(Application.loadedLevel + 1, "reset");
		}
	
		Time.timeScale = 1;
		// Scene names containing "1" also store Intro=1 before reloading.
		if (Application.loadedLevelName.Contains("1")) {
			PlayerPrefs.SetInt("Intro", 1);
		}

		TutorialPanel.noFlag = false;
		ButtonConstraint.disableFlag = false;
		Application.LoadLevel(Application.loadedLevel);
		buttonCheck_2.scriptStateCheck = 1;
		Gravity.timeFactor = 1;
	}
}
