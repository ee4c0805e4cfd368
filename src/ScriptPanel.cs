/*
 * Shows a table of labels one section at a time through a scroll bar. minPoint and maxPoint are
 * normalized scroll values that bound the current section, which is State, counted from 1. When
 * the bar is left outside those bounds with no input, FixedUpdate eases it back. Sections flagged
 * in isQuestion bring up OK/Check buttons and lock the scroll colliders. OKButton calls NextState,
 * which moves the bounds to the next label and hides the buttons again.
 */
using UnityEngine;
using System.Collections;

public class ScriptPanel : MonoBehaviour {
	/// <summary>
	/// Static so TouchEffect can ignore clicks while the script is up; this class sets it true once
	/// panel alpha is exactly 1 and clears it only in Start.
	/// </summary>
	public static bool isOn = false;
	public bool buttonOn = false;
	private bool bebtnOn = false;
	public BoxCollider scriptCol, barBackCol, barForeCol;
	public UIPanel buttons;
	private UIPanel nextBtn, retryBtn, okBtn;
	public UIScrollBar scrollBar;
	/// <summary>
	/// Public copy of the private State, refreshed every FixedUpdate once waiting ends.
	/// </summary>
	public int State_get;
	private int State = 1;
	public int FrameHeight;
	private int LabelNum;
	/// <summary>
	/// Indexed by State-1, so it needs at least LabelNum entries.
	/// </summary>
	public bool[] isQuestion;
	private int[] LabelHeights;
	private bool waiting = true;
	
	public GameObject Table;
	
	private UIPanel thisPanel;
	
	private int totalSize;
	/// <summary>
	/// wheelCnt counts down after wheel or mouse input so the spring-back stays suppressed briefly
	/// afterwards.
	/// </summary>
	private float minPoint, maxPoint, wheelCnt;
	private bool downFlag, upFlag;
	private float downInit, upInit, downFactor, upFactor;
	private Vector3 originPosi;
	
	/// <summary>
	/// Waits two frames so SetLabelHeight can fill LabelHeights first; waiting keeps FixedUpdate
	/// idle meanwhile.
	/// </summary>
	IEnumerator Start () {
		thisPanel = this.GetComponent<UIPanel>();
		LabelNum = this.Table.GetComponentsInChildren<UILabel>().Length;
		LabelHeights = new int[LabelNum];
		LabelHeights[0] = 350;
		
		okBtn = buttons.transform.FindChild("OK").GetComponent<UIPanel>();
		retryBtn = buttons.transform.FindChild("Check").GetComponent<UIPanel>();
		nextBtn = buttons.transform.FindChild("Next").GetComponent<UIPanel>();

		
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		
		waiting = false;

		nextBtn.alpha = 0f;

		isOn = false;
		State = State_get = 1;
		totalSize = 0;
		originPosi = scrollBar.transform.localPosition;
		
		for(int i = 0; i < LabelNum; i++){
			totalSize+=LabelHeights[i];
		}
		// totalSize becomes the scrollable length, so bound = label offset / totalSize. Example:
		// heights 350, 500, 200 and FrameHeight 300 give 750, and section 1 gets maxPoint 50/750 ≈
		// 0.067.
		totalSize -= FrameHeight;
		minPoint = 0;
		if(LabelHeights[State-1] <= FrameHeight){
			maxPoint = minPoint;
		}else{
			maxPoint = minPoint + (float)(LabelHeights[State-1]-FrameHeight)/totalSize;
		}
		
		buttonOn = bebtnOn = false;
		if(isQuestion[State-1]){
			buttonOn = true;
			TweenAlpha tw = TweenAlpha.Begin(buttons.gameObject, 0.3f, 1f);
			tw.animationCurve = AnimationCurve.EaseInOut(0f, 0f, 0.3f, 1f);
			scrollBar.transform.localPosition = new Vector3(originPosi.x + 1500f, originPosi.y, originPosi.z);
		}
		
		// With one label or none, only Next is shown.
		if(LabelNum <= 1){
			retryBtn.alpha = 0f;
			okBtn.alpha = 0f;
			nextBtn.alpha = 1f;
		}
	}
	
	void FixedUpdate () {
		if(waiting)	return;
		State_get = State;
		if(buttonOn){
			scriptCol.enabled = false;
			barBackCol.enabled = false;
			barForeCol.enabled = false;
		}
		
		if(thisPanel.alpha == 1f){
			isOn = true;
		}
		if(scrollBar.value < minPoint - 0.01f){ // 원래는 scrollBar.value < minPoint 인데 정밀도 오차로 생기는 문제땜에... 이와 비슷한것 아래도 W
			// A spring-back starts only when nothing is pressed or touched and no other spring is
			// running, so dragging past a bound is allowed until release.
			if(!Input.GetMouseButton(0) && Input.touchCount == 0 && !downFlag && !upFlag){
				downInit = scrollBar.value;
				downFlag = true;
			}else{
				
			}
		}else if(scrollBar.value > maxPoint + 0.01f){
			if(!Input.GetMouseButton(0) && Input.touchCount == 0 && !downFlag && !upFlag){
				upInit = scrollBar.value;
				upFlag = true;
			}else{
				
			}
		}else{
			
		}
		
		// Any press, touch or wheel input cancels both springs. A wheel sets wheelCnt to 1, which
		// takes 25 steps of 0.04 to drain, and a held mouse sets it to 0.5, which takes 13 steps.
		if(Input.GetMouseButton(0) || Input.touchCount != 0 || Input.GetAxis("Mouse ScrollWheel") != 0 || wheelCnt != 0){
			if(Input.GetAxis("Mouse ScrollWheel") != 0)	wheelCnt = 1;
			if(Input.GetMouseButton(0))	wheelCnt = 0.5f;
			downFlag = false;
			upFlag = false;
			downFactor = 0;
			upFactor = 0;
		}else{}
		
		// Each spring lerps from where the bar was released to the bound in 25 steps of 0.04.
		if(downFlag){
			scrollBar.value = Mathf.Lerp(downInit, minPoint, downFactor);
			downFactor += 0.04f;
			if(downFactor >= 1){
				downFactor = 0;
				downFlag = false;
				// Once the bar has settled at the section top, the lower bound opens to 0, so
				// earlier sections can be scrolled to again. A question section raises its buttons
				// here.
				minPoint = 0;
				if(isQuestion[State-1]){
					buttonOn = true;
				}
			}
		}else if(upFlag){
			scrollBar.value = Mathf.Lerp(upInit, maxPoint, upFactor);
			upFactor += 0.04f;
			if(upFactor >= 1){
				upFactor = 0;
				upFlag = false;
			}
		}
		
		if(wheelCnt != 0){
			wheelCnt -= 0.04f;
			if(wheelCnt <= 0)	wheelCnt = 0;
		}else{}
		
		// bebtnOn holds last step's buttonOn, so each branch runs only on the step where buttonOn
		// changes.
		if(bebtnOn == false && buttonOn == true){
			TweenAlpha tw = TweenAlpha.Begin(buttons.gameObject, 0.3f, 1f);
			tw.animationCurve = AnimationCurve.EaseInOut(0f, 0f, 0.3f, 1f);
			scrollBar.transform.localPosition = new Vector3(originPosi.x + 1500f, originPosi.y, originPosi.z);
			okBtn.alpha = 1f;
			retryBtn.alpha = 1f;
			nextBtn.alpha = 0f;
			// In scenes whose name contains "2", Next is shown alongside OK and Check.
			if(Application.loadedLevelName.Contains("2")){
				nextBtn.alpha = 1f;
			}
		}else if(bebtnOn == true && buttonOn == false){
			okBtn.alpha = 0f;
			retryBtn.alpha = 0f;
			nextBtn.alpha = 1f;
			
			scriptCol.enabled = true;
			barBackCol.enabled = true;
			barForeCol.enabled = true;
			scrollBar.transform.localPosition = new Vector3(originPosi.x, originPosi.y, originPosi.z);
		}
		bebtnOn = buttonOn;
	}
	
	/// <summary>
	/// Does nothing on the last section. Example with heights 350, 500, 200 and totalSize 750 from
	/// State 1: minPoint = 350/750 ≈ 0.467, and since 500 &gt; 300, maxPoint ≈ 0.467 + 200/750 ≈
	/// 0.733, then State becomes 2.
	/// </summary>
	public void NextState(){
		if(State < LabelNum){
			minPoint = 0;
			for(int i = 0; i < State; i++){
				minPoint += LabelHeights[i];
			}
			minPoint /= totalSize;
			
			if(LabelHeights[State] <= FrameHeight){
				maxPoint = minPoint;
			}else{
				maxPoint = minPoint + (float)(LabelHeights[State]-FrameHeight)/totalSize;
			}
			State++;
		}
	}
	
	public void OKButton(){
		NextState();
		buttonOn = false;
	}
	
	/// <summary>
	/// Meant to be called during the two waited frames in Start; Start then re-sums totalSize from
	/// LabelHeights.
	/// </summary>
	public void SetLabelHeight(int i, int j){
		LabelHeights[i] = j;
		totalSize += j;
	}
}
