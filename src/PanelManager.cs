using UnityEngine;

/// <summary>
/// Watches for the mission's result after launch: when the Alien is hit, TouchStart's state grows,
/// the success panel shows and Next unlocks.
/// </summary>
public class PanelManager : MonoBehaviour {
	public UIPanel successPanel;
	private bool isCheck;
	private int startState;

	private static PanelManager _instance;
	public static PanelManager instance{
		get{
			return _instance;
		}
		set{
			_instance = value;
		}
	}

	void Awake(){
		_instance = this;
	}

	public void StartCheck(){
		startState = TouchStart.instance.state;
		isCheck = true;
	}

	public void Init(){
		isCheck = false;
		successPanel.alpha = 0f;
	}

	void Update(){
		if(isCheck && TouchStart.instance.state > startState){
			isCheck = false;
			TweenAlpha.Begin(successPanel.gameObject, 0.3f, 1f).animationCurve = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);
			NGUI_ButtonNext.instance.Unlock();
			NGUI_ButtonNext.instance.TwinkleStart();
		}
	}
}
