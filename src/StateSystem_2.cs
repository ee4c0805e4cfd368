/*
 * Resets the two-planet collision scene. Start caches both planets' positions and scales. When
 * navi.state changes from 1 to 2 or from 2 to 3, Update swaps the labels, sets
 * TutorialPanel.goFlag and calls objectReset, which Collision also calls after a failed attempt.
 */
using UnityEngine;
using System.Collections;

public class StateSystem_2 : MonoBehaviour {
    public Navigator navi;
	public GameObject label1;
	public GameObject label2;
	public GameObject label3;
	public GameObject bang;
	public GameObject gravity;
	public NewtonBody fixedM;
	public NewtonBody massM;
	public TrailRenderer trail;
	public TrailRenderer trail2;
	public UIPanel timePanel;
	public Animator cameraAnim;
	public CollisionPosition colPosi;
	public NGUI_ButtonNext next;
	public BoxCollider startButton;
	private Vector3 fixedPosi;
	private Vector3 massPosi;
	private Vector3 fixedS;
	private Vector3 massS;
	int beState;
	int preState;
	
	void Start() {
        beState = preState = navi.state;
		fixedPosi = fixedM.transform.position;
		massPosi = massM.transform.position;
		fixedS = fixedM.transform.localScale;
		massS = massM.transform.localScale;
	}
	
	void Update() {
        preState = navi.state;
        if (beState == 1 && preState == 2) {
			TutorialPanel.goFlag = true;
            label1.SetActive(false);
            label2.SetActive(true);
            objectReset();
       }
        else if (beState == 2 && preState == 3) {
			TutorialPanel.goFlag = true;
			label2.SetActive(false);
			label3.SetActive(true);
			objectReset();
		}
        beState = preState;
	}

	public void objectReset() {
		// Clearing collisionFlag first stops Collision from calling this again on the next frame.
		fixedM.collisionFlag = false;
		massM.collisionFlag = false;
		fixedM.velocity = Vector3.zero;
		massM.velocity = Vector3.zero;
		// The coroutine keeps both trails off for two seconds while the planets jump back to their
		// start.
		StartCoroutine(trailHide());
		fixedM.transform.position = fixedPosi;
		massM.transform.position = massPosi;
		fixedM.transform.localScale = fixedS;
		massM.transform.localScale = massS;
		timePanel.alpha = 0;
		timePanel.GetComponent<TweenAlpha> ().enabled = false;
		// Only the first child of the time panel stays visible.
		timePanel.transform.GetChild (0).gameObject.SetActive (true);
		timePanel.transform.GetChild (1).gameObject.SetActive (false);
		timePanel.transform.GetChild (2).gameObject.SetActive (false);
		gravity.SetActive(false);
		startButton.enabled = true;
		// Undoes StartBlue's collider and sprite change.
		startButton.GetComponents<UIButton>()[1].normalSprite = "btn_bs_bg_long";
		Camera.main.GetComponent<TouchScale> ().b = false;
		// Lets CollisionPosition run again on the next collision.
		colPosi.done = false;
		Gravity.timeFactor = 1;
		cameraAnim.SetBool ("collisionFlag", false);
		bang.SetActive (false);
		next.Exit();
	}
	IEnumerator trailHide(){
		trail.enabled = false;
		trail2.enabled = false;
		yield return new WaitForSeconds (2);
		trail.enabled = true;
		trail2.enabled = true;
	}
}
