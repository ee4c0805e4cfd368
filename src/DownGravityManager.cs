/*
 * One onDown call triggers the camera's gravity drop, state 3, the arrow control and a background
 * swap, then disables a collider.
 */
using UnityEngine;

public class DownGravityManager : MonoBehaviour {
	public Navigator navi;
	public DownGravity CameraD;
	public StateSystem StateSystemD;
	public ArrowControl ArrowCon;
	public GameObject backBlack;
	public GameObject backBlue;
	public BoxCollider col;

	public void onDown(){
		CameraD.OnClick();
		StateSystemD.clickThree();
		ArrowCon.OnClick();
		backBlack.SetActive(false);
		backBlue.SetActive(true);
		col.enabled = false;
	}
}
