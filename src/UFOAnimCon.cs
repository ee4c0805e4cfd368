/*
 * Drives a UFO intro through NGUI tweens and an Animator "Start" flag. Gogo fades the panel in and
 * starts the animation; PanelFadeOut fades it out, then enables gravity.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UFOAnimCon : MonoBehaviour {

	public GameObject bg;
	public GameObject ray;
	public GameObject panel;
	
	public Gravity gravity;

	Color startC = Color.white;
	Color endC = new Color(0.6f,0.6f,0.6f);

	void Start () 
	{
	
	}

	void Update () 
	{
	}

	public void tweenBg()
	{
		bg.GetComponent<UISprite>().color = startC;
		// Fades the background from white to 60% grey over 0.8 s.
		TweenColor.Begin(bg, 0.8f,endC).animationCurve = AnimationCurve.EaseInOut(0f,0f,1f,1f);

		ray.GetComponent<UISprite>().alpha = 0;
		GetComponent<Animator>().SetBool("Start",false);
	}
	public void SpaceHead()//스페이스 헤드
	{
		ray.GetComponent<UISprite>().alpha = 0;
		GetComponent<Animator>().SetBool("Start",false);
	}
	public void tweenRay()
	{
		ray.GetComponent<UISprite>().alpha = 0;
		TweenAlpha.Begin(ray, 0.3f, 0.7f).animationCurve = AnimationCurve.EaseInOut(0f,0f,1f,1f);
	}

	public void PanelFadeOut()
	{
		TweenAlpha.Begin(panel, 0.25f,0).animationCurve = AnimationCurve.EaseInOut(0f,0f,1f,1f);
		StartCoroutine(gravityOn());
	}
	IEnumerator gravityOn()
	{
		// 0.35 s is longer than the 0.25 s panel fade, so gravity turns on only after the panel is
		// transparent.
		yield return new WaitForSeconds(0.35f);
		gravity.enabled = true;
	}
	public void Gogo()
	{
		panel.GetComponent<UIPanel>().alpha = 0;
		TweenAlpha.Begin(panel, 0.25f,1f).animationCurve = AnimationCurve.EaseInOut(0f,0f,1f,1f);
		GetComponent<Animator>().SetBool("Start", true);
	}
}
