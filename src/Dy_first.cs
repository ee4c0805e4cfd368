/*
 * Gates the first arrow step. Start locks the next button. Once able is set, Update shows the tab
 * screen once, and pointer input sets the arrow's go flag while the tutorial panel is transparent.
 * Passing local x 20 unlocks the next button.
 */
using UnityEngine;

public class Dy_first : MonoBehaviour {
	DynamicArrow1 firstA;
	bool clicked = false;
	bool nextLocked = true;
	public bool able = false;
	bool isFlag = true;
	public bool isActive = true;
	public TabScreenControl control;

	// Use this for initialization
	void Start () {
		NGUI_ButtonNext.instance.TwinkleEnd();
		NGUI_ButtonNext.instance.Lock();
		nextLocked = true;
		firstA = GetComponent<DynamicArrow1>();
		firstA.clickOn = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(!able){
			return;
		}
		// Skips the first frame after able turns true.
		if(isActive){
			isActive = false;
			return;
		}
		if(isFlag){
			isFlag = false;
			control.Show();
		}
		// The first press while the tutorial panel is off is consumed without moving the arrow.
		if(!TutorialPanel.onFlag && !clicked){
			if(Input.GetMouseButton(0) || Input.touchCount > 0)
			{
				clicked = true;
				return;
			}
		}
			if(TutorialPanel.instance.GetComponent<UIPanel>().alpha == 0){
				if(Input.GetMouseButton(0) || Input.touchCount > 0)
				{
					firstA.go = true;
					control.Hide();
				}
			}
			// nextLocked makes the unlock happen only once.
			if(nextLocked){
				if(gameObject.transform.localPosition.x > 20f){
					nextLocked = false;
					NGUI_ButtonNext.instance.Unlock();
					NGUI_ButtonNext.instance.TwinkleStart();
				}
			}
	}
}
