/*
 * Disables this button's collider and swaps its sprite once clicked; StateSystem_2.objectReset
 * undoes both.
 */
using UnityEngine;

public class StartBlue : MonoBehaviour {
	public UISprite sprite;

	public void SttOnClick() {
		GetComponent<Collider>().enabled = false;
		GetComponents<UIButton>()[1].normalSprite = "btn_bs_bg_long_1";
	}
}
