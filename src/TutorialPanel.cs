/*
 * Runs the tutorial guide panel, reachable from other scripts through the instance that Awake
 * sets. OpenTutorial shows the panel, sets onFlag, and starts Count, which sets countDone after
 * 0.5 s. CloseTutorial hides the panel only once countDone is set, so a close requested right
 * after opening is ignored. Each opening also records a PlayerPrefs key chosen from the scene name
 * and NGUI_ButtonNext state, which blurPanel reads to show each tutorial once.
 */
using UnityEngine;
using System.Collections;

public class TutorialPanel : MonoBehaviour {
	public GameObject background;
	/// <summary>
	/// Start resets goFlag and onFlag; noFlag is only read here.
	/// </summary>
	public static bool onFlag, goFlag = false, noFlag;
	private int sceneNum;
	private bool countDone = false; //count 완료했는지여부
	public UIPanel guide;
	private bool check = false;
	public GameObject[] go;
	public UIPanel extra;
	public UISprite closeBtnSprtie;
	
	private bool b = false, isReturnFlag = false;
	
	public bool isTutorialActive = false, isContinue = false;
	
	private TutorialButtonScaleControl tc;

	public ObjectClick click;

	private static TutorialPanel _instance;
	public static TutorialPanel instance{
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
		goFlag = false;
		TutorialPanel.onFlag = false;
		sceneNum = Application.loadedLevel;
		guide = this.GetComponent<UIPanel>();
		
		if(closeBtnSprtie != null){
			tc = closeBtnSprtie.GetComponent<TutorialButtonScaleControl>();
		}
		
		// While noFlag is false, ButtonConstraint stays disabled until a tutorial is opened or
		// skipped.
		if(TutorialPanel.noFlag == false){
			ButtonConstraint.disableFlag = true;
		}else{
			
		}
		
	}
	
	/// <summary>
	/// Lets another caller make the panel closable without waiting for Count.
	/// </summary>
	public void changeFlag(){
		countDone = true;
	}
	

	
	public void SetSpecificTutorialOpen(){
		isTutorialActive = true;
		print("state : " + NGUI_ButtonNext.instance.state);
		// From state 3 it opens the first page with its close button; below that it opens the
		// whole guide.
		if(NGUI_ButtonNext.instance.state >= 3){
			SpecificTutorialOpen(0);
			ShowCloseBtn();
		}else{
			OpenTutorial();
		}
	}
	
	public void SpecificTutorialOpen(int i){
		// States 1 and 2 never get page selection; the call returns without opening anything.
		if(NGUI_ButtonNext.instance.state <= 2)	return;
		
		// Page 0 shows the close sprite. Any other index shows go[1], hides the close sprite and
		// calls click.TutorialLock.
		if(i == 0){
			go[0].SetActive(true);
			go[1].SetActive(false);
			closeBtnSprtie.alpha = 1f;
		} else{
			go[0].SetActive(false);
			go[1].SetActive(true);
			closeBtnSprtie.alpha = 0f;
			click.TutorialLock();
		}
		
		OpenTutorial();
	}
	
	public void TutorialSkip(){
		blurPanel.instance.isOn = true;

		TutorialPanel.onFlag = true;
		StartCoroutine(Count());
		// Setting countDone directly lets CloseTutorial below hide the panel at once instead of
		// after 0.5 s.
		countDone = true;
		TutorialPanel.goFlag = false;
		ButtonConstraint.disableFlag = false;
		TutorialPanel.onFlag = false;
		
		this.CloseTutorial();
		// The Count above must not mark the next tutorial closable early.
		StopAllCoroutines();

	}
	
	public void OpenTutorial(){
		isTutorialActive = true;

		// Scenes whose name contains "1" open immediately; other scenes need
		// blurPanel.instance.isOn already true, which CloseBlur sets.
		if(Application.loadedLevelName.Contains("1")){
			
		}else{
			if(blurPanel.instance.isOn == false){
				print("blurPanle is opne");
				return;
			}
		}
		if(guide == null)	guide = this.GetComponent<UIPanel>();
		guide.alpha = 1f;
		TutorialPanel.onFlag = true;
		
		StartCoroutine(Count());
		
		goFlag = false;
		ButtonConstraint.disableFlag = false;
		
		// The first matching branch writes one key. For example, a scene name containing "3" at
		// state 2 writes Tutorial32. Because Contains is tested in order, a name with both "1" and
		// "3" is handled as "1".
		if(Application.loadedLevelName.Contains("1") && NGUI_ButtonNext.instance.state == 1)	PlayerPrefs.SetInt ("Tutorial11", 1);
		else if(Application.loadedLevelName.Contains("1") && NGUI_ButtonNext.instance.state == 3)	PlayerPrefs.SetInt ("Tutorial12", 1);
		else if(Application.loadedLevelName.Contains("2"))	PlayerPrefs.SetInt ("Tutorial2", 1);
		else if(Application.loadedLevelName.Contains("3") && NGUI_ButtonNext.instance.state == 1)	PlayerPrefs.SetInt ("Tutorial31", 1);
		else if(Application.loadedLevelName.Contains("3") && NGUI_ButtonNext.instance.state == 2)	PlayerPrefs.SetInt ("Tutorial32", 1);
		else if(Application.loadedLevelName.Contains("3") && NGUI_ButtonNext.instance.state == 3)	PlayerPrefs.SetInt ("Tutorial33", 1);
		else if(Application.loadedLevelName.Contains("4"))	PlayerPrefs.SetInt ("Tutorial4", 1);
		else if(Application.loadedLevelName.Contains("6"))	PlayerPrefs.SetInt ("Tutorial6", 1);
	}
	
	public void OpenExtraTutorial(){
		if(NGUI_ButtonNext.instance.state == 2){
			extra.alpha = 1f;
		}
	}
	
	/// <summary>
	/// The first time, when "tutorial" is 0 and Tutorial5 is unset, it only records Tutorial5 and
	/// leaves extra as it is; in every other case it hides extra.
	/// </summary>
	public void ShowExtraSceneException(){
		this.CloseTutorial();
		//show first
		if(PlayerPrefs.GetInt ("tutorial") == 0){
			if(PlayerPrefs.GetInt ("Tutorial5") == 0){
				PlayerPrefs.SetInt ("Tutorial5", 1);
			}else{
				this.HideExtraSceneException();
			}
		}else{
			this.HideExtraSceneException();
		}
	}
	
	public void HideExtraSceneException(){
		extra.alpha = 0f;
		isTutorialActive = false;
	}
	
	public void ShowCloseBtn(){
		transform.FindChild("ButtonClose").gameObject.SetActive(true);
	}
	
	public void HideCloseBtn(){
		transform.FindChild("ButtonClose").gameObject.SetActive(false);
		this.CloseTutorial();
	}
	
	public void CloseTutorial(){
		if(countDone == true){
			this.GetComponent<UIPanel>().alpha = 0f;
			countDone = false;
			TutorialPanel.onFlag = false;
			
			isTutorialActive = false;
			isContinue = false;
			// tc exists only if closeBtnSprtie was assigned at Start.
			if(tc != null)	tc.Reset();
			
		}else{
		}
	}
	
	IEnumerator WaitStop(){
		yield return new WaitForSeconds(0.5f);
		check = true;
		guide.alpha = 1f;
	}
	
	IEnumerator Count(){ //튜토리얼 플래그 0.5초 딜레이 (카운트)
		yield return new WaitForSeconds(0.5f);
		countDone = true;
	}
}
