/*
 * Watches navi.state for a change from 2 to 3, then moves the camera forward, advances the script
 * panel and swaps the labels.
 */
using UnityEngine;

public class StateSystem_1 : MonoBehaviour {
	public Navigator navi;
	public MainCameraWork mainCamWork;
	public ScriptPanel script;
	public NGUI_ButtonNext buttonNext;
	public GameObject label1;
	public GameObject label2;
	int beState;
	int preState;
	
	void Start() {
		beState = preState = navi.state;
	}
	
	void FixedUpdate() {
		preState = navi.state;

		if(beState == 2 && preState == 3){
			script.buttonOn = false;
			mainCamWork.OnClickButtonInsideNext();
			// Runs 3 minus the current state times, so state 1 gets two NextState calls.
			for(int i=3-script.State_get;i>0;i--){
				script.NextState();
			}
			label1.SetActive(false);
			label2.SetActive(true);
		}
		beState = preState;
	}
	public void ButtonCheck(){
		switch(script.State_get){
		case 1:
			buttonNext.Exit();
			break;
		case 3:
			buttonNext.Exit();
			break;
		default:
			break;
		}
	}
}
