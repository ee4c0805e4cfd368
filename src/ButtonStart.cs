/*
 * Start button: activates the gravity object when one is assigned, greys out and disables itself
 * so it can't fire again, and reveals the reset button.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonStart : MonoBehaviour
{
	public GameObject gravity;
	public UnityEngine.UI.Button buttonStart;
	public UnityEngine.UI.Button buttonReset;

	
	
	public void OnClickButtonStart()
	{
		
		if (gravity)
		{
			gravity.SetActive(true);
		}

		buttonStart.image.color = new Color(0.6f, 0.6f, 0.6f);
		buttonStart.enabled = false;
		buttonReset.gameObject.SetActive(true);
	}


}
