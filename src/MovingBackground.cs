/*
 * Scrolls along its own x axis at one unit per second, wrapping back once local y passes 11.4.
 */
using UnityEngine;

public class MovingBackground : MonoBehaviour {

	private const float SPEED = 1f;
	
	void Update() {
		transform.Translate(SPEED * Time.deltaTime, 0f, 0f);
		if (transform.localPosition.y > 11.4f) {
			transform.localPosition = new Vector3(3f, -11.4f, 3f);
		}
	}
}
