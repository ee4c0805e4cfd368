/*
 * Moves this object down 0.03 × speed units per physics step and resets it once it drops below
 * y_limit.
 */
using UnityEngine;

public class new_raindrop : MonoBehaviour {
	public bool noStartPosition;
	public float speed = 1f;
	public float y_limit = -14f;
	private Vector3 startPosi;
	
	// Use this for initialization
	void Start () {
		startPosi = transform.localPosition;
		if(noStartPosition){
			// With noStartPosition set, the drop restarts from y 600 instead of where it was
			// placed.
			startPosi = new Vector3(startPosi.x, 600f, startPosi.z);
		}
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		// x and z are pinned to the start values each step.
		transform.localPosition = new Vector3(startPosi.x, transform.localPosition.y - 0.03f * speed, startPosi.z);
		if(transform.localPosition.y < y_limit){
			transform.localPosition = startPosi;
		}else{}
	}
}
