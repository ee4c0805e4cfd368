/*
 * When the "ios" preference is 0, which is also the result when it is unset, swaps the credit
 * sprite and enables stretching at a fixed relative size.
 */
using UnityEngine;

public class ChangeCreditLogo : MonoBehaviour {
	 UIStretch s;
	void Start () {
		if (PlayerPrefs.GetInt("ios") == 0) {
			GetComponent<UISprite>().spriteName = "img_credit_ios";

			s = GetComponent<UIStretch>();
			s.relativeSize.x = 0.66f;
			s.relativeSize.y = 0.276f;
			s.enabled = true;
		}
	}
}
