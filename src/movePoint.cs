using UnityEngine;

public class movePoint : MonoBehaviour {

	public Transform accel;
	public Transform vel;


	public Transform center;
	
	// Update is called once per frame
	void Update ()
	{
		// Places this at the center plus both offsets, the vector sum of the two arrows.
		transform.position = accel.position - center.position + vel.position - center.position + center.position;
	}
}
