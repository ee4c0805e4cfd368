/*
 * On a click, passes this button's num to QuizManager.instance's answer handler.
 */
using UnityEngine;

public class ClickAnswer : MonoBehaviour {
	public int num;

	void OnClick () {
		QuizManager.instance.OnClickAnswerButton(num);
	}
}
