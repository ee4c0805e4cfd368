/*
 * Holds a static, scene-wide state number that ObjectMouseDrag reads. Start sets state 0 and then
 * immediately 1, and clickTwo and clickThree switch to 2 and 3.
 */
using UnityEngine;

public class StateSystem : MonoBehaviour {
	private const int STATE_BEFORE_START = 0;
	private const int STATE_MOVING = 1;
	private const int STATE_BEFORE_GRAVITY = 2;
	private const int STATE_NO_GRAVITY = 3;
	public static int State = STATE_MOVING;

	// Use this for initialization
	void Start () {
		State = STATE_BEFORE_START;
		clickOne();
	}

	public void clickOne(){
		State = STATE_MOVING;
	}
	public void clickTwo(){
		State = STATE_BEFORE_GRAVITY;
	}
	public void clickThree(){
		State = STATE_NO_GRAVITY;
	}

}
