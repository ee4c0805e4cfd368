using UnityEngine;

public class SettingRotation : MonoBehaviour {
	public UISprite bg;
	private Color initColor;
	private Animator thisAnim;
	
	// Use this for initialization
	void Start () {
		initColor = bg.color;
		thisAnim = this.GetComponent<Animator>();
		
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		// isTouch clears as soon as bg regains its start color, regardless of rotation.
		if(bg.color != initColor){
			thisAnim.SetBool("isTouch", true);
		}else{
			thisAnim.SetBool("isTouch", false);
		}
	}
}
