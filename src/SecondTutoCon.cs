using UnityEngine;

public class secondTutoCon : MonoBehaviour {
	public MainCameraWork camWork;
	public GameObject BusUI;
	private bool buttonConFlag = false;
	int beState , preState;
	public GameObject label1 , label2 , label3;
	private bool done;
	float beFactor , preFactor;
	void Start () {
		beState = preState = camWork.STATE;
		beFactor = preFactor = camWork.factor;
	}
	/// <summary>
	/// done is set when the camera goes from STATE_BUS back to STATE_START, then labels change each
	/// time factor reaches exactly 1.
	/// </summary>
	void Update () {
		preState = camWork.STATE;
		preFactor = camWork.factor;
		if(done == false){
			if(beState == camWork.STATE_BUS && preState == camWork.STATE_START){
				done = true;
			}
		}

		if(done == true){
			if(preFactor == 1f && beFactor != 1){
				label1.SetActive(false);
				label2.SetActive(false);
				label3.SetActive(true);
				TutorialPanel.goFlag = true;
			}
		}

		beState = preState;
		beFactor = preFactor;
	}
}
