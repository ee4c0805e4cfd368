using UnityEngine;

public class AnswerTimer : MonoBehaviour {
	public float time;
	private QuizManager manager;

	void Start () {
		manager = GetComponent<QuizManager>();
	}

	// Counts seconds while a question is on screen.
	void Update () {
		if (manager.isTimer) {
			time += Time.deltaTime;
		}
	}

	public void Reset () {
		time = 0;
	}
}
