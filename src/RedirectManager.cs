using UnityEngine;

/// <summary>
/// The panel that leads to the quiz, at the end of the lessons or from the menu map.
/// </summary>
public class RedirectManager : MonoBehaviour {
	public UIPanel panel;
	// The quiz context that GlobalMethod.ReturnSceneNumber gives the quiz scene.
	public string sceneNumber = "-2";

	private static RedirectManager _instance;
	public static RedirectManager instance{
		get{
			return _instance;
		}
		set{
			_instance = value;
		}
	}

	void Awake(){
		_instance = this;
	}

	public void OpenPanel(){
		panel.alpha = 1f;
	}

	public void OnClickQuiz(){
		GlobalMethod.instance.sceneNumber = sceneNumber;
		Application.LoadLevel("quiz");
	}

	public void OnClickClose(){
		panel.alpha = 0f;
	}
}
