/*
 * Once the gyro panel is fully visible, places target at five times gravity's x and y, or at (0,
 * -1, 0) when the device lies nearly flat.
 */
using UnityEngine;

public class gyroTest : MonoBehaviour {
	public Transform target;
	public Transform[] bodies;
	public UIPanel gyroBus;
	public int bodyNum;
	private Vector3 point;
	public bool OnFlag = false;

	void Start(){
		OnFlag = false;
	}
	void FixedUpdate () {
		if(gyroBus.alpha == 1){
			OnFlag = true;
		}
		if(!OnFlag){
			return;
		}
		point = Input.gyro.gravity;
		if (Mathf.Abs(Input.gyro.gravity.z) > 0.9f) {
			target.position = Vector3.down;
		}
		else {
			target.position = new Vector3(point.x, point.y, 0f) * 5f;
		}
	}
}
