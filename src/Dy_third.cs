/*
 * Runs a guided arrow lap around six corners. The first press or touch sets the arrow on this
 * object moving; input is ignored while the tutorial panel is up. Each fixed step, UpdateState
 * compares the arrow's local position with the corner for the current state. On reaching that
 * corner it snaps the position, advances state, stops clicking, eases the particles and passes the
 * highlight to the next hexaPart. A wrong move hides every highlight and shows the fail panel,
 * then a step counter hides the trail and calls reset to return the arrow to its start.
 */
using UnityEngine;
using System.Xml.Serialization;
using UnityEngine.UI;

public class Dy_third : MonoBehaviour {
    private DynamicArrow1 firstA;
    public particleGroup particle;
    public Transform posi;
    /// <summary>
    /// Corner index from 0 to 6: 0 is the start, and 6 goes back to 1 through the same check as 0.
    /// </summary>
    public int state;
    /// <summary>
    /// Fixed steps counted since a miss; reset sets it back to zero.
    /// </summary>
    private int cnt;
    private bool clicked;
    private bool miss = false;
    public TrailRenderer trail;
    public PanelAppear fail;
    public hexaPart hexa1, hexa2, hexa3, hexa4, hexa5, hexa6;
    public TabScreenControl control;
    private bool nextLocked = true;

    void Start() {
        NGUI_ButtonNext.instance.TwinkleEnd();
        NGUI_ButtonNext.instance.Lock();
        firstA = GetComponent<DynamicArrow1>();
        firstA.clickOn = false;
        state = 0;
        control.Show();
    }

    void FixedUpdate() {
        if (!TutorialPanel.onFlag) {
            // reset never clears clicked, so only the first input ever sets the arrow going.
            if (!clicked && (Input.GetMouseButton(0) || Input.touchCount > 0)) {
                firstA.go = true;
                clicked = true;
                control.Hide();
            }
        }

        UpdateState();

        if (miss) {
            cnt++;
            // At 100 steps the trail is hidden and at 150 reset runs, so the trail stays off for
            // the last 50 steps.
            if (cnt == 100) {
                trail.enabled = false;
            }
            if (cnt == 150) {
                reset();
            }
        }
        if (firstA.go) {
            particle.EaseStop = false;
        }
    }

    /// <summary>
    /// Handles at most one corner per call, because each transition returns and the next state's
    /// test waits for the next step. The tests switch between axes: from state 1, x rises to 3.95,
    /// then z falls to -1.12 and then to -8.17, x falls to -4.36, and z rises back to -1.12.
    /// </summary>
    private void UpdateState() {
        if (firstA.isCorect) {
            if (state == 0 || state == 6) {
                if (transform.localPosition.x >= -4.36f) {
                    // nextLocked lets the next button unlock only once per run. On the first lap the
                    // state 2 check fires first, so this branch fires only if nextLocked is set again.
                    if (nextLocked && state == 6) {
                        nextLocked = false;
                        NGUI_ButtonNext.instance.Unlock();
                        NGUI_ButtonNext.instance.TwinkleStart();
                    }
                    transform.localPosition = new Vector3(-4.3688f,transform.localPosition.y,6);
                    state = 1;
                    firstA.stopClick();
                    particle.EaseStop = true;
                    hexa6.on = false;
                    hexa1.on = true;
                    return;
                }
            }
        }
        if (firstA.isCorect && state == 1) {
            if (transform.localPosition.x >= 3.95f) {
                transform.localPosition = new Vector3(3.95f,transform.localPosition.y,transform.localPosition.z);
                state = 2;
                firstA.stopClick();
                particle.EaseStop = true;
                hexa1.on = false;
                hexa2.on = true;
                return;
            }
        }
        if (firstA.isCorect && state == 2) {
            if (transform.localPosition.z <= -1.12f) {
                if (nextLocked && state == 2) {
                    nextLocked = false;
                    NGUI_ButtonNext.instance.Unlock();
                    NGUI_ButtonNext.instance.TwinkleStart();
                }
                transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y,-1.12f);
                state = 3;
                firstA.stopClick();
                particle.EaseStop = true;
                hexa2.on = false;
                hexa3.on = true;
                return;
            }
        }
        if (firstA.isCorect && state == 3) {
            if (transform.localPosition.z <= -8.17f) {
                transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y,-8.17f);
                state = 4;
                firstA.stopClick();
                particle.EaseStop = true;
                hexa3.on = false;
                hexa4.on = true;
                return;
            }
        }
        if (firstA.isCorect && state == 4) {
            if (transform.localPosition.x <= -4.36f) {
                transform.localPosition = new Vector3(-4.36f,transform.localPosition.y,transform.localPosition.z);
                state = 5;
                firstA.stopClick();
                particle.EaseStop = true;
                hexa4.on = false;
                hexa5.on = true;
                return;
            }
        }
        if (firstA.isCorect && state == 5) {
            if (transform.localPosition.z >= -1.12f) {
                transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y,-1.12f);
                state = 6;
                firstA.stopClick();
                particle.EaseStop = true;
                hexa5.on = false;
                hexa6.on = true;
                return;
            }
        }
        // miss is a latch, so the fail panel appears once per wrong move until reset clears it.
        if (!firstA.isCorect && !miss) {
            miss = true;
            hexa1.on = false;
            hexa2.on = false;
            hexa3.on = false;
            hexa4.on = false;
            hexa5.on = false;
            hexa6.on = false;
            fail.AppearAndDisappear();
        }
    }

    /// <summary>
    /// FixedUpdate calls this 150 steps after a miss, and other code can also call it because it is
    /// public.
    /// </summary>
    public void reset() {
        miss = false;
        cnt = 0;
        firstA.transform.localPosition = new Vector3(-12.6f,0,-8.61f);
        // Aims the arrow at hexa6's position flattened to y = 0, then works out the look vector
        // and its unit direction from that point.
        firstA.movePoint.position = new Vector3(hexa6.transform.position.x,0,hexa6.transform.position.z);
        posi.LookAt(firstA.movePoint);
        firstA.lookDirect = firstA.movePoint.position - firstA.position.position;
        firstA.direction = firstA.lookDirect.normalized;
        firstA.releaseSet = false;
        // isCorect has to be true again, or the next UpdateState would record a fresh miss at
        // once.
        firstA.isCorect = true;
        state = 0;
        trail.enabled = true;
        nextLocked = true;
    }
}
