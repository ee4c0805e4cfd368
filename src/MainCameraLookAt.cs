/*
 * Moves this object from the origin toward the bus, ship or cloud chosen by MainCameraWork.STATE,
 * by MainCameraWork.factor, and has the main camera follow it in x and y while keeping its own z.
 */
using UnityEngine;

public class MainCameraLookAt : MonoBehaviour {

	public Camera mainCamera;
	public ObjectClick objectClick;
	public MainCameraWork mainCameraWork;
	private Vector3 endPosition;
	
	void Update() {
		if (mainCameraWork.STATE == mainCameraWork.STATE_BUS) {
			endPosition = objectClick.bus.transform.position;
		}
		else if (mainCameraWork.STATE == mainCameraWork.STATE_SHIP) {
			endPosition = objectClick.ship.transform.position;
		}
		else if (mainCameraWork.STATE == mainCameraWork.STATE_CLOUD) {
			endPosition = objectClick.cloud.transform.position;
		}

		// Vector3.Lerp clamps factor to 0..1.
		transform.position = Vector3.Lerp(Vector3.zero, endPosition, mainCameraWork.factor);
		mainCamera.transform.position = new Vector3(transform.position.x, transform.position.y, mainCamera.transform.position.z);
	}
}
