using UnityEngine;

public class updateTest : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Logs twice every frame, per object carrying this script.
		Debug.Log (gameObject.name + "1");
		Debug.Log (gameObject.name + "2");
	}
}
