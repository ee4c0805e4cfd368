/*
 * Pulses a tutorial button's size after a failed click, changing it by one unit per frame while
 * the tutorial stays active.
 */
using UnityEngine;
using System.Collections;

public class TutorialButtonScaleControl : MonoBehaviour {
	private int width;
	private int height;
	private int count;
	private int pixel = 2;
	private bool growing = true;

	IEnumerator Start() {
		// Waits a frame, then records the size and centres pivot and collider so the sprite scales
		// around its middle.
		yield return new WaitForEndOfFrame();

		width = GetComponent<UISprite>().width;
		height = GetComponent<UISprite>().height;
		GetComponent<UISprite>().pivot = UIWidget.Pivot.Center;
		GetComponent<BoxCollider>().center = Vector2.zero;
	}

	/// <summary>
	/// Restores the recorded size but leaves the pulse direction and count as they were.
	/// </summary>
	public void Reset() {
		GetComponent<UISprite>().width = width;
		GetComponent<UISprite>().height = height;
	}

	public void ClickFail() {
		// isContinue lets only one pulse loop start.
		if (TutorialPanel.instance.isContinue) {
			return;
		}
		
		TutorialPanel.instance.isContinue = true;
		StartCoroutine(ScaleControl());
	}
	/// <summary>
	/// Each call changes the size by 1 and then starts a fresh call at frame end; every 20 calls
	/// the direction flips, so the size swings between the recorded size and 20 larger.
	/// </summary>
	IEnumerator ScaleControl() {
		if (count == 20) {
			growing = !growing;
			count = 0;
		}
		if (growing) {
			GetComponent<UISprite>().width += 1;
			GetComponent<UISprite>().height += 1;
		} else {
			GetComponent<UISprite>().width -= 1;
			GetComponent<UISprite>().height -= 1;
		}
		count++;
		yield return new WaitForEndOfFrame();
		if (TutorialPanel.instance.isTutorialActive) {
			StartCoroutine(ScaleControl());
		}
	}
}
