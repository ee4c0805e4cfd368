/*
 * Every frame, moves this object's box collider far aside while the shared disable flag is set or
 * an open panel this object is set to respect is showing, and restores it otherwise.
 */
using UnityEngine;

public class ButtonConstraint : MonoBehaviour
{
	public static bool 	disableFlag = false;
	public bool 		NoBoard,
	 					NoScript = true, 
					 	NoMenu = true, 
					 	NoSetting = true, 
					 	NoTutorial = true;

	private BoxCollider	thisCollider;
	private Vector3		initCenter;


	void Start()
	{
		thisCollider = GetComponent<BoxCollider>();
		// Captured once so Update can restore the collider after moving it.
		initCenter = thisCollider.center;
	}

	void Update()
	{
		if (disableFlag || ((ScriptPanel.isOn && NoScript) || (Menu.isOn && NoMenu) || (Setting.isOn && NoSetting) || (TutorialPanel.onFlag && NoTutorial)))
		{ 
			thisCollider.center = new Vector3(10000, 0, 0);
		} 
		else 
		{
			thisCollider.center = initCenter;
		}
	}
}
