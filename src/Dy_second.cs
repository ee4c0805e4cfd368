/*
 * Stops the object at x = 0 as it arrives from the positive side, then turns off click input and
 * particles, sets TutorialPanel.goFlag and shows the direct object. When the arrow is set going
 * again, the particles come back and the hint is hidden. Moving past x = 20, or turning more than
 * 20 degrees either way, unlocks the Next button.
 */
using UnityEngine;

public class Dy_second : MonoBehaviour {

    DynamicArrow1 firstA;
    public particleGroup particle;
    bool done = false;
    bool clicked = false;
    public GameObject direct;

    // Use this for initialization
    void Start () {
        NGUI_ButtonNext.instance.TwinkleEnd();
		NGUI_ButtonNext.instance.Lock();
        nextLocked = true;
        firstA = GetComponent<DynamicArrow1>();
        firstA.clickOn = false;

    }

    bool nextLocked=true;
	// Update is called once per frame
	void Update () {

        //--------------------------
        // 最初（右後ろ上）の位置から止まるまでの処理
        //--------------------------
        if (transform.localPosition.x >= 0 && !done){
			// Snaps to exactly zero so a move past zero does not leave an offset.
			transform.localPosition =new Vector3 (0,transform.localPosition.y,transform.localPosition.z);
            done = true;
            firstA.stopClick();
            particle.EaseStop = true;
            TutorialPanel.goFlag = true;

            direct.SetActive(true);

		}
        // Go is checked only after done, so an early click does not hide the hint.
        if (done) {
            // ドラッグ前にクリックしてもUIがでないようにするやつ
            if (firstA.go) {
                particle.EaseStop = false;
                direct.SetActive(false);
            }
         }
        //--------------------------
        // ここまで
        //--------------------------

        if(nextLocked)
		if(gameObject.transform.localPosition.x >20 || (gameObject.transform.localEulerAngles.y>20 && gameObject.transform.localEulerAngles.y<340)){
			nextLocked=false;
			NGUI_ButtonNext.instance.Unlock();
			NGUI_ButtonNext.instance.TwinkleStart();
		}
        
    }
}
