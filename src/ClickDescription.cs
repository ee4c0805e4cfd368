/*
 * On a click, passes this button's num to ResultManager.instance's description handler.
 */
using UnityEngine;

public class ClickDescription : MonoBehaviour {
	public int num;

	void OnClick () {
		ResultManager.instance.OnClickDescriptionButton(num);
	}
}
