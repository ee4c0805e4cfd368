/*
 * Turns a left click on the bus, ship or cloud into the matching click flag, which MainCameraWork
 * consumes and clears. Clicks count only at STATE_START while no overlay panel is open and the
 * blur panel is on.
 */
using UnityEngine;

public class ObjectClick : MonoBehaviour {
	
	public GameObject bus;
	public GameObject ship;
	public GameObject cloud;
	public MainCameraWork mainCameraWork;

	public UISprite sprite;
	private BoxCollider btn;
	private Ray ray;
	private RaycastHit raycastHit = new RaycastHit();

	public bool busClickFlag;
	public bool shipClickFlag;
	public bool cloudClickFlag;
	
	void Awake() {
		btn = sprite.GetComponent<BoxCollider>();
	}

	void Update() {
		if (Setting.isOn == true || ScriptPanel.isOn == true || Menu.isOn == true||TutorialPanel.onFlag == true || blurPanel.instance.isOn == false) {
			return;
		}
		if (Input.GetMouseButtonDown(0)) {
			if(mainCameraWork.STATE == mainCameraWork.STATE_START){
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				Physics.Raycast(ray, out raycastHit);
				
				// On a miss raycastHit holds no transform, so clicks on nothing are ignored.
				if (raycastHit.transform) {
					if (raycastHit.transform.gameObject == bus) {
						Set();
						busClickFlag = true;
					}
					else if (raycastHit.transform.gameObject == ship) {
						Set();
						shipClickFlag = true;
					}
					else if (raycastHit.transform.gameObject == cloud) {
						Set();
						cloudClickFlag = true;
					}
				}
			}
		}
	}
	/// <summary>
	/// Locks the tutorial button and next button and opens the first specific tutorial while the
	/// camera zooms in; MainCameraWork calls TutorialUnLock when it zooms back out.
	/// </summary>
	void Set(){
		TutorialPanel.instance.changeFlag();
		TutorialPanel.instance.HideCloseBtn();
		NGUI_ButtonNext.instance.Lock ();
		TutorialLock ();
		TutorialPanel.instance.SpecificTutorialOpen(1);
	}
	public void TutorialLock() {
		sprite.color = Color.gray;
		btn.enabled = false;
	}
	
	public void TutorialUnLock() {
		sprite.color = Color.white;
		btn.enabled = true;
	}
}
