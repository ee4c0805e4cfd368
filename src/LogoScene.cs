/*
 * Resets the per-scene tutorial flags and the quiz start flag to 0 in PlayerPrefs, then waits
 * three seconds and loads the Home scene.
 */
using UnityEngine;
using System.Collections;

public class LogoScene : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () {
        PlayerPrefs.SetInt("Tutorial11", 0);
        PlayerPrefs.SetInt("Tutorial12", 0);
        PlayerPrefs.SetInt("Tutorial2", 0);
        PlayerPrefs.SetInt("Tutorial31", 0);
        PlayerPrefs.SetInt("Tutorial32", 0);
        PlayerPrefs.SetInt("Tutorial33", 0);
        PlayerPrefs.SetInt("Tutorial4", 0);
        PlayerPrefs.SetInt("Tutorial5", 0);
        PlayerPrefs.SetInt("Tutorial6", 0);
        PlayerPrefs.SetInt("StartQuiz", 0);
        
        // Start runs as a coroutine, so the logo stays on screen for these three seconds.
        yield return new WaitForSeconds(3.0f);
        Application.LoadLevel("Home");
	}
}
