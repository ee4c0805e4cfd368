/*
 * Watches navi.state and, when it rises by exactly one between 1 and 5, swaps the shown satellite
 * and label and brings in the matching shapes. Steps from 2 onward also set TutorialPanel.goFlag.
 */
using UnityEngine;

public class StateSystem_5 : MonoBehaviour {

	public Navigator navi;

	public GameObject SateliteA, SateliteB, SateliteC, SateliteD, SateliteE;
	public GameObject hexagon;
	public GameObject dodecagon;		
	public GameObject circle;
	public GameObject button;

	public GameObject label1, label2, label3, label4, label5;

	private int beState;
	private int preState;
	// Use this for initialization
	void Start () {
		beState = preState = navi.state;
	}
	
	// Update is called once per frame
	void Update () {
		// beState holds last frame's value, so each swap runs once, on the frame of change. A
		// skipped step such as 2 to 4, or a step back, matches no branch and changes nothing.
		preState = navi.state;
		if(beState == 1 && preState == 2)
		{
			SateliteA.SetActive(false);
			SateliteB.SetActive(true);

			label1.SetActive(false);
			label2.SetActive(true);
		}
		else if(beState == 2 && preState == 3)
		{
			TutorialPanel.goFlag = true;

			SateliteB.SetActive(false);
			SateliteC.SetActive(true);

			hexagon.SetActive(true);

			label2.SetActive(false);
			label3.SetActive(true);
		}
		else if(beState == 3 && preState == 4)
		{
			TutorialPanel.goFlag = true;

			SateliteC.SetActive(false);
			SateliteD.SetActive(true);

			hexagon.SetActive(false);
			dodecagon.SetActive(true);

			label3.SetActive(false);
			label4.SetActive(true);
		}
		else if(beState == 4 && preState == 5)
		{
			TutorialPanel.goFlag = true;

			SateliteD.SetActive(false);
			SateliteE.SetActive(true);

			dodecagon.SetActive(false);
			button.SetActive(true);
			circle.SetActive(true);

			label4.SetActive(false);
			label5.SetActive(true);
		}
		
		beState = preState;
	}
}
