using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Loads the questions from the quiz server. Each line of its answer is one question:
/// language|scene|question|description|right answer|other answers, in one block per language.
/// </summary>
public class QuizDataLoader : MonoBehaviour {
	private const int REQUEST_ID = 1;
	public bool isLoading, isConnectError;
	// Questions per language block.
	public int QuestionLength;
	public List<Question> questionList;
	public string languageCode;
	private List<string> languages = new List<string>();
	private int languageOrder;

	private static QuizDataLoader _instance;
	public static QuizDataLoader instance{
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

	// Once the questions are in, the quiz goes on with them and asks no more.
	public void TryConnect(){
		if(isLoading){
			return;
		}
		WWWHelper.instance.OnHttpRequest -= OnHttpRequest;
		WWWHelper.instance.OnHttpRequest += OnHttpRequest;
		WWWHelper.instance.get(REQUEST_ID, GlobalMethod.instance.url + "/quiz");
	}

	void OnHttpRequest(int id, WWW www){
		if(id != REQUEST_ID){
			return;
		}
		WWWHelper.instance.OnHttpRequest -= OnHttpRequest;
		if(www.error != null){
			isConnectError = true;
			if(Application.loadedLevelName.Contains("quiz")){
				QuizManager.instance.OnOpenErrorBoard();
			}
			return;
		}

		questionList = new List<Question>();
		languages.Clear();
		foreach(string line in www.text.Split('\n')){
			string[] item = line.Trim().Split('|');
			if(item.Length < 6){
				continue;
			}
			if(!languages.Contains(item[0])){
				languages.Add(item[0]);
			}
			Question q = new Question();
			q.scene = int.Parse(item[1]);
			q.question = item[2];
			q.description = item[3];
			q.answer = new string[item.Length - 4];
			System.Array.Copy(item, 4, q.answer, 0, q.answer.Length);
			q.answerLen = q.answer.Length;
			questionList.Add(q);
		}
		QuestionLength = questionList.Count / languages.Count;
		SetLanguageCode();

		isLoading = true;
		QuizManager.instance.inactiveUpdate = false;
	}

	/// <summary>
	/// Korean devices get the "ko" block, every other the "en" one; a missing block falls back to
	/// the first.
	/// </summary>
	public void SetLanguageCode(){
		languageCode = Application.systemLanguage == SystemLanguage.Korean ? "ko" : "en";
		languageOrder = languages.IndexOf(languageCode);
		if(languageOrder < 0){
			languageOrder = 0;
		}
	}

	public int ReturnLauguageOrder(){
		return languageOrder;
	}
}
