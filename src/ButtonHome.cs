/*
 * Home button handler: reports a "home" event with index 0 to SceneControl when one exists, then
 * loads the Home scene asynchronously.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ButtonHome : MonoBehaviour {
    public void OnClickEventListener()
    {
    	if (SceneControl.instance != null) {
			SceneControl.instance.ThrowData(0, "home");
		}

		StartCoroutine(LoadMain());
    }

    IEnumerator LoadMain() {
    	AsyncOperation async = Application.LoadLevelAsync("Home");
		yield return async;
    }
}
