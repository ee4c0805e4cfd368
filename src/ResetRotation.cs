using UnityEngine;

public class ResetRotation : MonoBehaviour {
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
		// A tint change means touched; clearing waits until z rotation exceeds 270 degrees.
		if(bg.color != initColor){
			thisAnim.SetBool("isTouch", true);
		}else{
			if(transform.localRotation.eulerAngles.z > 270){
				thisAnim.SetBool("isTouch", false);
			}

		}
	}
}
