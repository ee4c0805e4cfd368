/*
 * Hides its panel whenever ScriptPanel.isOn is set, and on click activates gravity, fades in the
 * time panel and, the first time only, shows the tutorial and locks the next button. Clicks while
 * sp.State_get is 1 also show label for 3.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class ButtonStart_2 : MonoBehaviour
{
	public GameObject gravity;
	public GameObject timeTuto;
	public UIPanel time;
	private bool tutoDone;
	public ScriptPanel sp;
	public GameObject label;
	private UIPanel panel;
	public bool check;
	
	private void Awake()
	{
		panel = GetComponent<UIPanel>();
	}
	
	private void Start()
	{
		// Levels whose name contains "3" start with the next button locked.
		if (Application.loadedLevelName.Contains("3")) NGUI_ButtonNext.instance.Lock();
	}
	
	private void FixedUpdate()
	{
		if (ScriptPanel.isOn)
		{
			panel.alpha = 0;
		}
		else
		{
			panel.alpha = 1;
		}
	}
	
	public void Reset()
	{
		check = false;
	}
	
	public void OnClick()
	{
		this.gravity.SetActive(true);
		check = true;
		TweenAlpha.Begin(time.gameObject, 0.3f, 1f).animationCurve = AnimationCurve.EaseInOut(0f, 0f, 0.3f, 1f);
		// Reset clears check but not tutoDone, so the tutorial appears once per instance.
		if (!tutoDone)
		{
			NGUI_ButtonNext.instance.Lock();
			timeTuto.SetActive(true);
			tutoDone = true;
		}
		
		if (sp.State_get == 1) StartCoroutine(ShowAndHide());
	}
	
	
	private IEnumerator ShowAndHide()
	{
		label.SetActive(true);
		yield return new WaitForSeconds(3.5f);
		label.SetActive(false);
	}
}
