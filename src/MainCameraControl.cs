using UnityEngine;

public class MainCameraControl : MonoBehaviour {

	/// <summary>
	/// Starts the camera's move through its Animator.
	/// </summary>
	public void OnClickButtonStart () {
		GetComponent<Animator>().SetBool("isStart", true);
	}
}
