/*
 * When the ios PlayerPrefs value is 0 or unset, Awake copies x and y into the UIAnchor's relative
 * offset and enables it.
 */
using UnityEngine;

public class UIAnchorFixedPosition : MonoBehaviour {
	public float x, y;
	
	private UIAnchor anchor;
	
	// Use this for initialization
	void Awake () {
		if(PlayerPrefs.GetInt ("ios") == 0){
			this.anchor = this.GetComponent<UIAnchor>();
			this.anchor.relativeOffset.x = this.x;
			this.anchor.relativeOffset.y = this.y;
			
			anchor.enabled = true;
		}
	}
	
	
}
