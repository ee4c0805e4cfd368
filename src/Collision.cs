/*
 * While the planet's collisionFlag is set, shows the particle effect and either fails the attempt
 * or unlocks the next button.
 */
using UnityEngine;

public class Collision : MonoBehaviour {
	public NewtonBody Planet;
	public GameObject Particle_effect;
	public TouchScale touchS;
	public StateSystem_2 stateS;
	public PanelAppear failPanel;
	private bool done;
	public ButtonStart_2 control;
	public bool b;
	bool check;
	void Start(){
		done = false;
	}
	
	void Update () {
		if (Planet.collisionFlag == true) {
			Particle_effect.SetActive (true);
			// objectReset clears collisionFlag, so this failure branch fires once per collision.
			if(touchS && stateS && !touchS.b){
				stateS.objectReset();
				failPanel.AppearAndDisappear();
				control.Reset();
			}else if(control.check){
				NGUI_ButtonNext.instance.Unlock();
				NGUI_ButtonNext.instance.TwinkleStart();
			}
		} else {
			Particle_effect.SetActive (false);
		}
	}
}
