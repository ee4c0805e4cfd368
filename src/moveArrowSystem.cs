/*
 * Fades each marker once the shared static num, raised by numPlus, is at least 8 above its
 * signalNum. Alpha drops 0.02 per fixed step from 0.6, so the marker is destroyed after about 30
 * steps.
 */
using UnityEngine;

public class moveArrowSystem : MonoBehaviour {
    public static int num = 0;
    public int signalNum;
    private SpriteRenderer sprite;
    private float fadeFactor = 0.6f;
    private Color color = Color.gray;
	void Start () {
        sprite = GetComponent<SpriteRenderer>();
	}
	
	void FixedUpdate () {
        if(num-signalNum>=8){
            FadeOut();
        }
	}
    public static void numPlus() {
        num = num + 1;
    }


    private void FadeOut() {
        if (fadeFactor <= 0) {
            Destroy(this.gameObject);
        }
        else {
            fadeFactor -= 0.02f;
            color.a = fadeFactor;
            sprite.color = color;
        }
    }
}
