/*
 * On a left click whose raycast hits BackCollider, it moves this object to the clicked point,
 * shifted by correctX/correctY pixels and placed one unit nearer the camera than the collider. It
 * then sets the animator's Touched flag. Clicks are ignored while Setting, ScriptPanel or Menu
 * report isOn.
 */
using UnityEngine;

public class TouchEffect : MonoBehaviour {
	public GameObject BackCollider;
	public float correctX, correctY;
	public Animator thisAnim;
	
	private bool isColliderConneted;
	private Ray ray;
	private RaycastHit hit;
	
	void Start(){
		// Both references must be assigned before Start, or clicks are never handled.
		if(this.BackCollider != null && this.thisAnim != null){
			isColliderConneted = true;
		}
	}
	
	void Update () {
		if(Setting.isOn || ScriptPanel.isOn || Menu.isOn)	return;
		if (isColliderConneted == true && Input.GetMouseButtonDown (0)) {
			Vector3 mousePos = Input.mousePosition;
			ray = Camera.main.ScreenPointToRay (mousePos);
			Physics.Raycast (ray, out hit);
			if (hit.transform) {
				
				if (hit.transform.gameObject == BackCollider) {
					Vector3 mouseVector;
					float distance;
					distance = Vector3.Distance (Camera.main.transform.position, BackCollider.transform.position)-1;
					mouseVector = Camera.main.ScreenToWorldPoint (new Vector3 (mousePos.x + correctX, mousePos.y + correctY, distance));
					transform.position = mouseVector;
					Anim_On();
				}
			}
		}
	}
	
	void Anim_On(){
		this.thisAnim.SetBool ("Touched", true);
	}
}
