/*
 * Copies whether the menu UIPanel is fully shown into the static isOn, which the camera orbit
 * reads to pause its input.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

    public static bool isOn;
    public bool isOn2;

	void Start () 
	{
        isOn = false;
        
		thisPanel = GetComponent<UIPanel>();
    }
	
	// Update is called once per frame
	void Update () 
	{
        isOn2 = isOn;
        // Alpha values between 0 and 1, as during a fade, leave isOn unchanged.
        if (thisPanel.alpha == 1)
        {
            isOn = true;
        }
        else if (thisPanel.alpha == 0)
        {
            isOn = false;
        }
	}

    UIPanel thisPanel;
}
