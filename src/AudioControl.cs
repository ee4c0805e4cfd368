using UnityEngine;

/// <summary>
/// Does nothing.
/// </summary>
public class AudioControl : MonoBehaviour {

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
