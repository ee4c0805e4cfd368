/*
 * Sends GET and POST requests through Unity's WWW and hands each finished request, with the
 * caller's id, to OnHttpRequest subscribers before disposing it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WWWHelper : MonoBehaviour {

	/// <summary>
	/// id is the number the caller passed to get or post, so one handler can tell responses apart.
	/// </summary>
	public delegate void HttpRequestDelegate(int id, WWW www);
	public event HttpRequestDelegate OnHttpRequest;
	private 		int 	checkNum,
							qNum;
	private 		string 	correctAnswer;	//쿼리문에 넣어둘 맞았는지를 저장해둘 변수
	
	private 		string 	solveTime;		// 쿼리문에 넣어줄 답을 풀은 시간을 저장해둘 변수

	private			string 	str;

	private			int 	requestId;

	private static WWWHelper _instance;

	private 		bool 	isCheck,
							isActiveUpdate;
	private 		float 	limitTime = 30,
							loadingTime;

	private 		float	time, i;

	public 			GameObject	loading,
								KimWordCloseBtn;

	public static WWWHelper instance {
		get {
			return _instance;
		}
	}

	void Awake() {
		_instance = this;
	}

	public void get(int id, string url) {
		WWW request = new WWW(url);
		StartCoroutine(WaitForRequest(id, request));
	}

	/// <summary>
	/// Each dictionary entry becomes one form field of the POST body.
	/// </summary>
	public void post(int id, string url, IDictionary<string, string> data) {
		WWWForm form = new WWWForm();
		foreach(KeyValuePair<string, string> post_arg in data) {
			form.AddField(post_arg.Key, post_arg.Value);
		}
		WWW request = new WWW(url, form);
		StartCoroutine(WaitForRequest(id, request));
	}

	/// <summary>
	/// Starting a request clears isActiveUpdate and sets isCheck; StopUpdate and SessionDisconnect
	/// set isActiveUpdate again.
	/// </summary>
	private IEnumerator WaitForRequest(int id, WWW www) {
		isActiveUpdate = false;
		isCheck = true;
		// Resumes once the request finishes, whether it succeeded or failed; handlers see any
		// failure through the WWW error.
		yield return www;
		
		if (OnHttpRequest != null) {
			OnHttpRequest(id, www);
		}
		// Disposed right after the callback returns, so subscribers must read the response during
		// the call.
		www.Dispose();
	}

	public void StopUpdate() {
		isActiveUpdate = true;
	}

	public void SessionDisconnect() {
		KimWordCloseBtn.SetActive(false);
		isActiveUpdate = true;
		isCheck = false;
	}
}
