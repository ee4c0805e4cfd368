/*
 * Shows the tab screen at start. The first press or touch while the tutorial panel is off hides it
 * and spins this object 2 degrees about y per FixedUpdate.
 */
using UnityEngine;

public class Dy_fifth : MonoBehaviour {
	public bool on = false;
	public particleGroup particle;
	public float f = 0;
	bool clicked = false;
	public TabScreenControl control;

	// Use this for initialization
	void Start () {
		control.Show();
	}

	void FixedUpdate () {
		if(!TutorialPanel.onFlag && !clicked){
			if(Input.GetMouseButton(0) || Input.touchCount > 0)
			{
				control.Hide();
				clicked = true;
				on = true;
			}
		}
		if(on){
			transform.rotation = Quaternion.Euler(new Vector3(0, f, 0));
			f+=2;
			if(f >= 360){
				f = 0;
			}
			particle.EaseStop = false;
		}
	}
}
