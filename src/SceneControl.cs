using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// App-wide: reports each scene change to the quiz server.
/// </summary>
public class SceneControl : MonoBehaviour {
	private float lastTime;

	private static SceneControl _instance;
	public static SceneControl instance{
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

	/// <summary>
	/// Sends the scene number, the action and the seconds spent since the previous report.
	/// </summary>
	public void ThrowData(int scene, string action){
		Dictionary<string, string> data = new Dictionary<string, string>();
		data.Add("scene", scene + string.Empty);
		data.Add("action", action);
		data.Add("time", (Time.time - lastTime) + string.Empty);
		lastTime = Time.time;
		WWWHelper.instance.post(0, GlobalMethod.instance.url + "/scene", data);
	}
}
