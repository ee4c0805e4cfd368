/*
 * Decides, when the quiz entry is triggered, whether to open the quiz board or fall back to the
 * start scene; done blocks repeat calls until Close clears it.
 */
using UnityEngine;

public class StartQuestion : MonoBehaviour {
	public bool 		done;
	public new_mainAnim	main;
	public void StartQuestionInMain() {	// 퀴즈 객체 간단하게 출력해주고 이벤트를 퀴즈씬을 보여준다.
		if (done) {
			return;
		}

		if (QuizDataLoader.instance.isConnectError) {
			StartScene();
		} else if (PlayerPrefs.GetInt("quiz") == 0) {
			// The board opens only when both "quiz" and "StartQuiz" are 0 and the internet is
			// reachable; every other case shows the start scene.
			if (PlayerPrefs.GetInt("StartQuiz") == 0) {
				if (GlobalMethod.instance.InternetStatus()) {
					QuizManager.instance.isActiveStartScene = true;
					QuizDataLoader.instance.TryConnect();
					QuizManager.instance.OnOpenQuizBoard();
				} else {
					StartScene();
				}
			} else {
				StartScene();
			}
		} else {
			StartScene();
		}
	}

	public void Close() {
		done = false;
	}

	public void StartScene() {
		QuizManager.instance.PopupPanel.alpha = 0;
		main.OnClickEventListener();
	}
}
