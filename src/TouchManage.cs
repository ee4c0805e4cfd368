/*
 * Once the camera has reached STATE_START, accepts one click per fully zoomed-in view: a hit on
 * the earth zooms back out and reports success, and any other click reports failure.
 */
using UnityEngine;

public class TouchManage : MonoBehaviour {
	public GameObject earth;
	public GameObject busUI;
	public MainCameraWork camWork;
	private Ray ray;
	private RaycastHit hit;
	public bool OnFlag;
	public bool Able;
	public PanelAppear success;
	public PanelAppear fail;

	void Update(){
		if(camWork.STATE == camWork.STATE_START){
			Able = true;
		}
		// Able is never cleared here, so it stays on once set.
		if(Able){
			// Compared exactly; factor is clamped to 1 when a zoom-in finishes.
			if(camWork.factor == 1){
				OnFlag = true;
			}else{
				OnFlag = false;
			}
			if(Setting.isOn == true || ScriptPanel.isOn == true || Menu.isOn == true){
				return;
			}
			if(OnFlag && !busUI.activeSelf){
				if(Input.GetMouseButtonDown(0)){
					ray = Camera.main.ScreenPointToRay(Input.mousePosition);
					Physics.Raycast(ray, out hit);
					
					if (hit.transform && hit.transform.gameObject == earth) {
						camWork.OnClickButtonInsidePrev();
						success.AppearAndDisappear();
						success.childCon();
						NGUI_ButtonNext.instance.Unlock();
						TutorialPanel.instance.CloseTutorial();
					}
					else {
						fail.AppearAndDisappear();
					}
					OnFlag = false;
				}
			}
		}
	}
}
