/*
 * Routes the Escape key to the layer that is open, closing one panel per press in a fixed priority
 * order and otherwise stepping back a scene.
 */
using UnityEngine;

public class EscapeSystem : MonoBehaviour {
	public 	NGUI_ButtonMenu menu;
	public 	NGUI_Setting setting;
	public 	NGUI_ButtonNext scriptNext;
	private bool isHome;
	/// <summary>
	/// Lowest scene index; Escape steps back only from scenes above it.
	/// </summary>
	private int SceneStart = 1;


	void Start () {
		// The Home check runs once here, while the quiz check reads the scene name on each press.
		if (Application.loadedLevelName.Contains("Home")) {
			isHome = true;
		}
	}
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {		//ESC 버튼이 눌러지면
			// In quiz scenes the first open overlay among description, quiz board and word board
			// closes; with none open, the previous scene index loads directly.
			if (Application.loadedLevelName.Contains("quiz")) {
				if (DescriptionManager.instance.isDescriptionActive) {
					DescriptionManager.instance.OnCloseDescriptionBoard();
				} else if (QuizManager.instance.isActiveQuizBoard) {
					QuizManager.instance.OnClickCloseButton();
				} else if (ResultManager.instance.isKimWordBoardActive) {
					ResultManager.instance.OnCloseKimWordBoard();
				} else {
					Application.LoadLevel(Application.loadedLevel - 1);
				}
			} else if (isHome) {
				if (new_mainAnim.instance.isActiveOption) {
					print("1");
					setting.Exit();
				} else if (QuizManager.instance.isActiveQuizBoard) {
					print("2");
					QuizManager.instance.OnClickCloseButton();
				} else if (QuizManager.instance.isActivePopupBoard) {
					print("3");
					QuizManager.instance.ClosePopupPanel();
				} else if (new_mainAnim.instance.isActiveBoard) {
					new_mainAnim.instance.CloseBoard();
				} else {
					new_mainAnim.instance.OpenBoard();
				}
			} else if (!blurPanel.instance.isOn) {
				blurPanel.instance.CloseBlur();
			}
			else if (TutorialPanel.onFlag) {
				TutorialPanel.instance.CloseTutorial();
			}
			else if (Menu.isOn) {
				print("Menu");
				menu.Exit();
			}
			else if (Setting.isOn) {
				print("Setting");
				setting.Exit();
			}
			else if (ScriptPanel.isOn) {
				print("Script");
				scriptNext.Exit();
			}
			else if (NGUI_ButtonNext.instance.isActiveBoard) {
				NGUI_ButtonNext.instance.CloseBoard();
			} 
			else if (Application.loadedLevel > SceneStart) {
				TutorialPanel.noFlag = false;
				ButtonConstraint.disableFlag = false;
				Application.LoadLevel(Application.loadedLevel - 1);
			}
		}
	}
}
