/*
 * Greys out and disables this button while ObjectListSystem tracks 50 or more bodies, and restores
 * it when the count drops below 50.
 */
using UnityEngine;

public class ButtonCreateDelay : MonoBehaviour {
	public int count;
	public UISprite sprite;
	Collider co;
	// Use this for initialization
	void Start () {
		co = gameObject.GetComponent<Collider>();
	}
	
	// Update is called once per frame
	void Update () {
		// The collider's enabled state works as the flag, so the sprite and label changes and Lock
		// or Unlock run once per change rather than every frame.
		if (ObjectListSystem.count >= 50) {
			if(co.enabled == true){
				co.enabled = false;
				sprite.spriteName = "btn_bs_bg_long_1";
				sprite.alpha = 0.2f;
				gameObject.GetComponent<UILabel>().alpha = 0.2f;

				NGUI_ButtonNext.instance.Lock ();
			}
		} else if (co.enabled == false) {
			co.enabled = true;
			sprite.spriteName = "btn_bs_bg_long";
			sprite.alpha = 0.8f;
			gameObject.GetComponent<UILabel>().alpha = 0.8f;
			
			NGUI_ButtonNext.instance.Unlock ();
		}
	}
}
