/*
 * Sets TutorialPanel.noFlag, then reloads the currently loaded scene.
 */
using UnityEngine;

public class buttonCheck_6 : MonoBehaviour {

	public void buttonCheck()
	{
		
		TutorialPanel.noFlag = true;
		Application.LoadLevel(Application.loadedLevel);
	}
}
