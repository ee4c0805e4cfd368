/*
 * Controls the title screen. Start turns the blur on and keeps touch off until touchEnableSet is
 * called. The first accepted click fades the title away, fades the sky, cloud and buildings in,
 * starts the rain, hides ts and calls NextScene. NextScene passes the next build index to
 * SceneControl when one exists and loads that scene after 2.5 s. The class also opens and closes
 * the Board panel, loads the credit scene and quits the application.
 */
using UnityEngine;
using System.Collections;

public class new_mainAnim : MonoBehaviour {
	public GameObject title, overlay, rain, sky, cloud, building1, building2, building4, building5;
	public Animator tree, building;
	/// <summary>
	/// done blocks any second click from restarting the transition.
	/// </summary>
	public bool touchEnable, done;
	public bool isActiveOption;
	public bool isActiveBoard;
	public UIPanel Board;
	public GameObject blur;
	
	private static new_mainAnim _instance;
	public static new_mainAnim instance{
		get{
			return _instance;
		}
		set{
			_instance = value;
		}
	}
	
	void Awake(){
		_instance = this;
		anim = GetComponent<Animator>();
	}
	
	Animator anim;
	
	// Use this for initialization
	public TabScreen ts;
	void Start () {
		touchEnable = false;
		done = false;
		
		blur.SetActive(true);
	}
	public void CloseApplication(){
		Application.Quit ();
	}
	
	public void CloseBoard(){
		isActiveBoard = false;
		Board.alpha = 0f;
	}
	
	public void OpenBoard(){
		isActiveBoard = true;
		Board.alpha = 1f;
	}
	
	public void titlePosition(){
		// Raises the title 140 units from its current local position over 0.6 s; calling again
		// raises it further.
		TweenPosition tw = TweenPosition.Begin(this.title, 0.6f, new Vector3(this.title.transform.localPosition.x, this.title.transform.localPosition.y + 140f, this.title.transform.localPosition.z));
		tw.animationCurve = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);
	}
	
	public void overlayFade(){
		TweenAlpha tw = TweenAlpha.Begin(this.overlay, 1.5f, 0f);
		tw.animationCurve = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);
	}
	
	public void animGo(){
		tree.enabled = true;
		building.enabled = true;
	}
	
	public void titleFade(){
		TweenAlpha tw = TweenAlpha.Begin(this.title, 0.5f, 0f);
		tw.animationCurve = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);
		// The title turns invisible in 0.5 s while rising 500 units over 1 s.
		TweenPosition tw2 = TweenPosition.Begin(this.title, 1f, new Vector3(this.title.transform.localPosition.x, this.title.transform.localPosition.y + 500f, this.title.transform.localPosition.z));
		tw2.animationCurve = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);
	}
	
	public void touchEnableSet(){
		touchEnable = true;
	}
	
	public void OnClickCreditStart(){
		StartCoroutine(LoadCredit());
	}
	
	IEnumerator LoadCredit(){
		// Loads the scene named "credit" asynchronously; the coroutine only waits for it.
		AsyncOperation async = Application.LoadLevelAsync ("credit");
		yield return async;
	}
	
	/// <summary>
	/// Places this object and the title at fixed positions and enables touch directly, without
	/// touchEnableSet.
	/// </summary>
	void NotInit () {
		this.gameObject.transform.localPosition = new Vector3 (0, 2.57f, 0);
		title.transform.localPosition = new Vector3 (0, 140f, 0);
		touchEnable = true;

		
	}
	
	public void OnClickEventListener(){
		// Clicks do nothing until touch is enabled, while the option panel is active, or after the
		// first transition.
		if (!touchEnable)	return;
		if(isActiveOption)	return;
		if(done)	return;
		done = true;
		this.titleFade ();
		TweenAlpha tw = TweenAlpha.Begin(sky, 0.7f, 1f);
		tw.animationCurve = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);
		TweenAlpha tw2 = TweenAlpha.Begin(this.cloud, 0.5f, 1f);
		tw2.animationCurve = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);
		TweenAlpha tw3 = TweenAlpha.Begin(this.building1, 1f, 1f);
		tw3.animationCurve = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);
		TweenAlpha tw4 = TweenAlpha.Begin(this.building2, 1f, 1f);
		tw4.animationCurve = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);
		TweenAlpha tw6 = TweenAlpha.Begin(this.building4, 1f, 1f);
		tw6.animationCurve = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);
		TweenAlpha tw7 = TweenAlpha.Begin(this.building5, 1f, 1f);
		tw7.animationCurve = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);
		rain.SetActive(true);
		
		ts.Hide();
		this.NextScene ();
	}

	
	public void NextScene(){
		// ThrowData gets the next build index and an empty string. The scene load in Move happens
		// whether or not SceneControl exists.
		if(SceneControl.instance != null)	SceneControl.instance.ThrowData(Application.loadedLevel + 1, string.Empty);

		StartCoroutine( Move() );
	}
	
	IEnumerator Move(){
		// The wait outlasts every tween started in OnClickEventListener, the longest being 1 s.
		yield return new WaitForSeconds(2.5f);
		AsyncOperation async = Application.LoadLevelAsync (Application.loadedLevel + 1);
		yield return async;
	}
}
