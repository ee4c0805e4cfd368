/*
 * Gates a tutorial button on NGUI_ButtonNext state. The button starts disabled and gray, and
 * Recovery enables and whitens it only when that state is 2.
 */
using UnityEngine;
using System.Collections;

public class ExtraTutorialControl : MonoBehaviour {

	private BoxCollider col;
	public BoxCollider btnCol;
	private UISprite btn;

	public Dy_first first;

	// Use this for initialization
	void Awake () {
		col = GetComponent<BoxCollider> ();
	}

	void Start(){
		btn = btnCol.GetComponent<UISprite>();
		btnCol.enabled = false;
		btn.color = Color.gray;

		StartCoroutine (Delay(1.0f));
	}

	public void Recovery()
	{
		if(NGUI_ButtonNext.instance.state == 2)
		{
			btnCol.enabled = true;
			btn.color = Color.white;
		}
		else
		{
			btnCol.enabled = false;
			btn.color = Color.gray;
		}
	}


	IEnumerator Delay(float f)
	{

		yield return new WaitForSeconds (f);
	}


	/// <summary>
	/// The tutorial closes on every click, but the extra-scene exception is shown only in state 2.
	/// </summary>
	public void OnClickExtraBG()
	{
		TutorialPanel.instance.CloseTutorial ();

		if(NGUI_ButtonNext.instance.state == 2)
		{
			
			TutorialPanel.instance.ShowExtraSceneException();
		}
	}
}
