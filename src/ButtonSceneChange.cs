/*
 * Next and previous buttons step the loaded scene index by one with an asynchronous load, and
 * notify SceneControl first when it exists.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ButtonSceneChange : MonoBehaviour
{	
	/// <summary>
	/// Next works only while the loaded index is below 9, so index 9 is the last one reachable by
	/// this button.
	/// </summary>
	private const int SCENE_MAX_LEVEL = 9;
	public UnityEngine.UI.Button buttonNext;
	public UnityEngine.UI.Button buttonPrev;

	public void OnClickButtonNext()
	{
		
		if (Application.loadedLevel < SCENE_MAX_LEVEL) 
		{
			if (SceneControl.instance != null) {
				// SceneControl receives the index that is about to load.
				SceneControl.instance.ThrowData(Application.loadedLevel + 1, string.Empty);
			}

			StartCoroutine(nextScene());
		} 
	}
	IEnumerator nextScene() {
		AsyncOperation async = Application.LoadLevelAsync(Application.loadedLevel + 1);
		yield return async;
	}

	public void OnClickButtonPrev()
	{
		// Previous stops at index 0.
		if (Application.loadedLevel > 0) 
		{
			if (SceneControl.instance != null) {
				SceneControl.instance.ThrowData(Application.loadedLevel + 1, string.Empty);
			}

			// Clearing these statics lets ButtonConstraint keep the earlier scene's colliders in
			// place.
			TutorialPanel.noFlag = false;
			ButtonConstraint.disableFlag = false;
			StartCoroutine(prevScene());
		}
	}

	IEnumerator prevScene() {
		AsyncOperation async = Application.LoadLevelAsync(Application.loadedLevel - 1);
		yield return async;
	}
}
