using UnityEngine;

public class ButtonDown : MonoBehaviour {

	bool firstTuto = false;
	
	// Update is called once per frame
	void Update () {
		// Records only that the tutorial panel was opened at least once.
		if (firstTuto == false) {
			if (TutorialPanel.onFlag) {
				firstTuto = true;
			}
		}
	}
}
