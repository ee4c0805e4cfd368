/*
 * Moves this object's local y toward targetPos by a fixed step each frame and stops once it
 * reaches or passes the target.
 */
using UnityEngine;

public class CreditCameraMovenent : MonoBehaviour {
	public 	float 	targetPos = -4000,	// tr- Position.y
			 		time = 20;
	private float 	ratio;
	private Vector3 vector;
	private bool 	moving;
	void Start () {
		if (targetPos != 0) {
			// Spreads the distance over time seconds at 60 frames each, e.g. -4000/(20*60) ≈ -3.33
			// per frame, so the real duration depends on the frame rate.
			ratio = targetPos/(time * 60);
			print(ratio);
			vector = new Vector3(0, targetPos, -360);
			moving = true;
		}
	}

	void Update () {
		if (moving) {
			gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y + ratio, gameObject.transform.localPosition.z);
			if (gameObject.transform.localPosition.y <= targetPos) {
				print("bazinga");
				moving = false;
			}
		}
	}
}
