/*
 * Drives a guided rotation step: the first click or touch sets the DynamicArrow1 going and hides
 * the tab screen. Each time the look direction and the current marker direction, taken from the
 * centre, become more than 90 degrees apart, input is stopped and the arrow point swings through a
 * 105 degree arc before input is released. The marker index then moves to the next of twelve.
 * Three seconds after the first input, the Next button is unlocked and starts twinkling.
 */
using UnityEngine;

public class Dy_fourth : MonoBehaviour {

    DynamicArrow1 firstA;
    public particleGroup particle;
    public Transform lookPoint;
    public Transform arrowPoint;
    public Transform position;
    public int state;
    bool clicked = false;

    public float animFactor = 0f;
    bool start = false;

    //--------------------
    // 自動で回るやつ用
    //--------------------
    bool anim = false;
    Vector3 axis;
    Vector3 end;
    const float PI = Mathf.PI;
    /// <summary>
    /// Indexed by state, so it needs at least twelve entries.
    /// </summary>
    public Transform[] dodeMarker;

    float f = 0;

    public TabScreenControl control;

    // Use this for initialization
    void Start () {
        // Click input stays off until the first press in FixedUpdate sets go.
        firstA = GetComponent<DynamicArrow1> ();
        firstA.clickOn = false;
        state = 0;
        start = false;
        control.Show();
    }

    bool nextLocked = true;
	// Update is called once per frame
	void FixedUpdate () {


        if( !TutorialPanel.onFlag){
            // Only the first press counts, and none while TutorialPanel.onFlag is set.
            if( !clicked ){
                if( Input.GetMouseButton(0) || Input.touchCount >0){
                    firstA.go = true;
                    clicked = true;
                    start = true;
                    control.Hide();
                }
            }
        }

        //----------------------
        // ここから回転させる処理
        //----------------------
        if (firstA.go) {
	
			Vector3 a = (lookPoint.position- position.position);
			Vector3 b = (dodeMarker[state].position- position.position);
			
			// A negative dot product means the two directions are more than 90 degrees apart; the
			// anim check stops a second trigger while a swing plays.
			if(!anim && (a.x*b.x + a.y*b.y + a.z*b.z <0f )){
				firstA.stopClick();
				anim = true;
				axis = (lookPoint.position - position.position).normalized * 4;
				// Rotates axis by -105 degrees about the Y axis, using x' = x cos - z sin and z' =
				// x sin + z cos, and drops any Y component.
				end = new Vector3(axis.x * Mathf.Cos(-105*PI/180f) - axis.z * Mathf.Sin(-105*PI/180f),0,axis.x * Mathf.Sin(-105*PI/180f) + axis.z * Mathf.Cos(-105*PI/180f));
				end = end.normalized*4;
				particle.EaseStop = true;
                
                state++;
                // The state cycles through 0 to 11.
                if (state == 12) {
                    state = 0;
                }
            }
		}
		if(anim){
			
			Vector3 temp = Vector3.Lerp(position.position + axis, position.position + end , animFactor);
			temp = temp.normalized;
			temp *=4;
			
			if(animFactor>1f){
                arrowPoint.position = Vector3.Lerp(position.position + axis, position.position + end , 1);
                
			}
			else{
				arrowPoint.position = Vector3.Lerp(position.position + axis, position.position + end , animFactor);
			}
			// A step of 0.04 per fixed step takes 25 steps to reach the end point. The arrow then
			// holds there until the factor passes 2, about 50 steps in all.
			animFactor+=0.04f;
			
			if(animFactor >2f){
				animFactor = 0f;
				firstA.release();
				anim = false;	
			}
		}

        //------------
        // ここまで
        //------------
        if (firstA.go) {
			particle.EaseStop = false;
		}
		if(start){
			f+=Time.deltaTime;
		}
		// In FixedUpdate, Time.deltaTime gives the fixed step, so f counts elapsed time.
		if (nextLocked && f > 3f) {
			NGUI_ButtonNext.instance.Unlock();
			NGUI_ButtonNext.instance.TwinkleStart();
			nextLocked=false;
		}
	}
	
}
