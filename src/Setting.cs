using UnityEngine;

public class Setting : MonoBehaviour {
	public static bool isOn = false;
	private UIPanel thisPanel;
	
	// Use this for initialization
	void Start () {
		isOn = false;
		thisPanel = this.GetComponent<UIPanel>();
	}
	
	// Update is called once per frame
	void Update () {
		// Mid-fade alpha leaves isOn unchanged; it flips only at fully shown or hidden.
		if(thisPanel.alpha == 1f){
			isOn = true;	
		}else if(thisPanel.alpha == 0f){
			isOn = false;
		}
	}
}
