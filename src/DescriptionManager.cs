using UnityEngine;

/// <summary>
/// Shows one question of the finished quiz with its description.
/// </summary>
public class DescriptionManager : MonoBehaviour {
	public UIPanel board;
	public UILabel questionLabel,
				   descriptionLabel;
	public bool isDescriptionActive;
	private int index;

	private static DescriptionManager _instance;
	public static DescriptionManager instance {
		get {
			return _instance;
		}
		set {
			_instance = value;
		}
	}

	void Awake() {
		_instance = this;
	}

	// The descriptions are those of the language block the quiz was played in.
	public void Setting() {
		index = QuizDataLoader.instance.ReturnLauguageOrder() * QuizDataLoader.instance.QuestionLength;
	}

	public void OnOpenDescriptionBoard(int num) {
		Question q = QuizDataLoader.instance.questionList[index + num];
		questionLabel.text = q.question;
		descriptionLabel.text = q.description;
		board.alpha = 1f;
		isDescriptionActive = true;
	}

	public void OnCloseDescriptionBoard() {
		board.alpha = 0f;
		isDescriptionActive = false;
	}
}
