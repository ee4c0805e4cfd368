/*
 * Runs the blur overlay at scene start. Delay clears isOn after 3.5 s in scenes named with "1" and
 * after 1 s elsewhere. CloseBlur fades the overlay out with the curve taken from its own
 * TweenAlpha. firstTuto then opens or skips the scene's tutorial through TutorialPanel.instance,
 * using PlayerPrefs keys so each tutorial opens once while "tutorial" is 0.
 */
using UnityEngine;
using System.Collections;

public class blurPanel : MonoBehaviour {
	public GameObject panel;
	/// <summary>
	/// Set true by CloseBlur and TutorialPanel.TutorialSkip. While it is true, CloseBlur does
	/// nothing and OpenTutorial proceeds in scenes not named with "1".
	/// </summary>
	public bool isOn;
	public Animator anim;
	public GameObject gravity;
	public Dy_first first;
	private AnimationCurve animC;
	public bool isActive;
	private static blurPanel _instance;
	public static blurPanel instance{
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
	
	// Use this for initialization
	void Start () {
		this.animC = this.GetComponent<TweenAlpha>().animationCurve;
		StartCoroutine(Delay());
	}
	
	private float f;
	IEnumerator Delay(){
		if(Application.loadedLevelName.Contains("1")){
			f = 3.5f;
		}else{
			f = 1f;
		}
		yield return new WaitForSeconds(f);
		isOn = false;
	}
	
	public void CloseBlur(){
		if(isOn == true)	return;
		isOn = true;
		// Disabling the child collider stops the fading overlay from taking more clicks.
		gameObject.transform.GetComponentInChildren<BoxCollider>().enabled = false ;
		TweenAlpha tweenA = TweenAlpha.Begin(this.gameObject, 0.5f, 0f);
		tweenA.animationCurve = animC;
		StartCoroutine(firstTuto());
	}
	
	IEnumerator firstTuto(){ // go 시작
		// Build index 3 waits 0.5 s, enables gravity and uses only the Tutorial2 key.
		if(Application.loadedLevel == 3){
			yield return new WaitForSeconds(0.5f);
			gravity.SetActive(true);
			TutorialPanel.goFlag = true;
			if(PlayerPrefs.GetInt ("tutorial") == 0){
				if(PlayerPrefs.GetInt ("Tutorial2") == 0){
					PlayerPrefs.SetInt ("Tutorial2", 1);
					TutorialPanel.instance.OpenTutorial();
				}else{
					TutorialPanel.instance.TutorialSkip();
				}
			}else{
				TutorialPanel.instance.TutorialSkip();
			}
		}else{
			yield return new WaitForSeconds(0.65f);
			
			TutorialPanel.goFlag = true;
			if(PlayerPrefs.GetInt ("tutorial") == 0){
				// The first matching scene digit wins. Scenes with "5" open every time, with no
				// key.
				if(Application.loadedLevelName.Contains("1") && PlayerPrefs.GetInt ("Tutorial11") == 0){
					PlayerPrefs.SetInt ("Tutorial11", 1);
					TutorialPanel.instance.OpenTutorial();
				}else if(Application.loadedLevelName.Contains("2") && PlayerPrefs.GetInt ("Tutorial2") == 0){
					PlayerPrefs.SetInt ("Tutorial2", 1);
					TutorialPanel.instance.OpenTutorial();
				}else if(Application.loadedLevelName.Contains("3") && PlayerPrefs.GetInt ("Tutorial31") == 0){
					PlayerPrefs.SetInt ("Tutorial31", 1);
					TutorialPanel.instance.OpenTutorial();
				}else if(Application.loadedLevelName.Contains("4") && PlayerPrefs.GetInt ("Tutorial4") == 0){
					PlayerPrefs.SetInt ("Tutorial4", 1);
					TutorialPanel.instance.OpenTutorial();
				}else if(Application.loadedLevelName.Contains("5")){
					TutorialPanel.instance.OpenTutorial();
				}else if(Application.loadedLevelName.Contains("6") && PlayerPrefs.GetInt ("Tutorial6") == 0){
					PlayerPrefs.SetInt ("Tutorial6", 1);
					TutorialPanel.instance.OpenTutorial();
				}else{
					TutorialPanel.instance.TutorialSkip();
				}
			}else{
				// Once "tutorial" is nonzero, only scenes with "5" still open.
				if(Application.loadedLevelName.Contains("5")){
					TutorialPanel.instance.OpenTutorial();
				}else{
					TutorialPanel.instance.TutorialSkip();
				}
			}
				
			// anim and first are enabled only on this path, after the tutorial decision.
			if(anim != null)	anim.enabled = true;
			if(first != null)	first.able = true;
				
		}
	}
}
