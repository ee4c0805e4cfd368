using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// App-wide: the quiz server's address, the quiz context, the network state and the answer reports.
/// </summary>
public class GlobalMethod : MonoBehaviour {
	// The quiz server; this machine by default.
	public string url = "http://127.0.0.1:8080";
	// Set for the quiz scene: "-2" the quiz after the lessons, "-3" the one that shows the guide.
	public string sceneNumber = "-2";

	private static GlobalMethod _instance;
	public static GlobalMethod instance{
		get{
			return _instance;
		}
		set{
			_instance = value;
		}
	}

	void Awake(){
		_instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public string ReturnSceneNumber(){
		if(Application.loadedLevelName.Contains("quiz")){
			return sceneNumber;
		}
		return "0";
	}

	public bool InternetStatus(){
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	public void Throw(int scene, int question, string correct, string time, bool isAnswer){
		Dictionary<string, string> data = new Dictionary<string, string>();
		data.Add("scene", scene + string.Empty);
		data.Add("question", question + string.Empty);
		data.Add("correct", correct);
		data.Add("time", time);
		WWWHelper.instance.post(0, url + "/answer", data);
	}
}
