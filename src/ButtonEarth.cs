/*
 * Hides this button and the arrow, shows the earth, then unlocks and twinkles the next button.
 */
using UnityEngine;

public class ButtonEarth : MonoBehaviour {
	
	public GameObject arrow;
	public GameObject earth;

	void earthClick () {
		gameObject.SetActive(false);
		arrow.SetActive(false);
		earth.SetActive(true);
		NGUI_ButtonNext.instance.Unlock();
		NGUI_ButtonNext.instance.TwinkleStart();		
	}
	
}
