/*
 * Fades this object in from alpha 0 to 1 on Show, and hides it at once on Hide.
 */
using UnityEngine;

public class TabScreenControl : MonoBehaviour {

	private TweenAlpha ta;

	// Use this for initialization
	void Start () {
		ta = GetComponent<TweenAlpha> ();
	}
	
	public void Show()
	{
		ta.gameObject.SetActive (true);

		ta.from = 0;
		ta.to = 1;
		ta.enabled = true;
	}

	public void Hide()
	{
		ta.enabled = false;
		ta.gameObject.SetActive (false);
	}
}
