using UnityEngine;

/// <summary>
/// No behaviour; kept only as a component.
/// </summary>
public class ButtonNext_2 : MonoBehaviour {
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
