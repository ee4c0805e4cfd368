/*
 * Once this object's UISprite alpha is exactly zero, it fades blurPanel in over 0.5 s and half a
 * second later sets that object's blurPanel isOn to false.
 */
using UnityEngine;
using System.Collections;

public class BusImage_tutoOn : MonoBehaviour {
	private bool doFlag = false;
	
	public GameObject blurPanel;
	
	void Update(){
		if(this.GetComponent<UISprite>().alpha == 0f && !doFlag){
			// doFlag makes this fire once per instance, even while alpha stays at zero over later
			// frames.
			doFlag = true;
			TweenAlpha tw = TweenAlpha.Begin(blurPanel, 0.5f, 1f);
			tw.animationCurve = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);
			StartCoroutine(blurOnCount());
		}else{
			
		}
	}
	
	IEnumerator blurOnCount(){
		yield return new WaitForSeconds(0.5f);
		blurPanel.GetComponent<blurPanel>().isOn = false;
	}
}
