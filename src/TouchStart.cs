/*
 * Lets a click on this object start a charge gauge and, on release, start the level. Update
 * latches the button-down, and FixedUpdate consumes it, so a press landing between physics steps
 * is still seen. While ScriptPanel is open, FixedUpdate hides the time buttons; nothing further
 * happens while Setting, ScriptPanel or Menu is open. A raycast hitting this object's own collider
 * starts the gauge and sets Done, which blocks further starts. Awake publishes the static
 * instance.
 */
using UnityEngine;

public class TouchStart : MonoBehaviour
{
	
	private static TouchStart _instance;
	
	
	//중력 가이드라인 함수
	public Gravity Gravity;
	public GameObject GravityEffect;		
	
	public GameObject bar;
	public TweenAlpha timeButtons;
	public bool timeButtonBeforeState=false;
	private UIPanel timePanel;
	
	public UILabel text;

	public MainCameraControl CameraCon;
	
	Ray ray;
	RaycastHit hit;
	public bool Done = false;
	
	bool gaugeStart;
	bool mouseDown;
	public float gaugeValue;
	public float Factor = 0.01f;
	
	public UIPanel retryPanel;
	
	public int state;
	
	public Alien[] alien;				

	public static TouchStart instance
	{
		get { return _instance; }
		set { _instance = value; }
	}

	void Awake()
	{
		_instance = this;
	}

	/// <summary>
	/// Static, so other code can block starts; Start resets it to true.
	/// </summary>
	public static bool able = true;

	void Start()
	{
		
		timePanel = timeButtons.GetComponent<UIPanel>();
		able = true;
	}

	// The button-down lasts one frame, which may run no physics step; Update keeps it for the next.
	void Update()
	{
		if (Input.GetMouseButtonDown(0))
			mouseDown = true;
	}

	void FixedUpdate()
	{
		// Clearing the latch here makes one press act in only one physics step.
		bool pressed = mouseDown;
		mouseDown = false;
		if(ScriptPanel.isOn)
		{
			

			if(timePanel.alpha != 0)
			{
				timeButtonBeforeState = true;
				timeButtons.alpha = 0;
				timeButtons.enabled = false;
			}
		}
		else if(timeButtonBeforeState)
		{
			timeButtons.enabled = true;
		}
		if(Setting.isOn||ScriptPanel.isOn||Menu.isOn)
		{
			return;
		}
		if (pressed && !Done && able ) 
		{
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			Physics.Raycast (ray, out hit);
			
			if ( hit.transform && hit.transform.gameObject == gameObject  ) 
			{
				gaugeStart = true;
				gaugeValue = 0;
				bar.SetActive(true);
				Done = true;
			}
		}
		
		
		if (gaugeStart) 
		{
			gaugeValue += Factor;
			// Clamped at 10; with Factor 0.01 that takes 1000 physics steps.
			if( gaugeValue >= 10 )
			{
				gaugeValue = 10;
			}

			// Release is read from the live button state, not the latch.
			if(!Input.GetMouseButton(0)){gaugeStart = false;}
				
			if (!gaugeStart)
			{
				Gravity.gameObject.SetActive(true);
				CameraCon.OnClickButtonStart();
				bar.GetComponent<TweenAlpha>().enabled = true;
				timeButtons.enabled = true;
				
				TweenAlpha.Begin(retryPanel.gameObject, 0.3f, 1f).animationCurve = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);
				
				// The first four children: an Animator is enabled only if its AnimationControl was
				// already enabled before this step.
				for (int i= 0 ; i<4 ; i++)
				{
					if(GravityEffect.transform.GetChild(i).GetComponent<AnimationControl>().enabled)GravityEffect.transform.GetChild(i).GetComponent<Animator>().enabled = true;
					GravityEffect.transform.GetChild(i).GetComponent<AnimationControl>().enabled = true;
				}
				
				PanelManager.instance.StartCheck();
			}
		}
	}
}
