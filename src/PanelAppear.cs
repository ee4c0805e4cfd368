/*
 * Drives NGUI alpha tweens on a panel and its children. AppearAndDisappear fades this panel in
 * over 0.5 s, and dis fades it back out over 1 s, starting one second after the call. childCon
 * fades child1 and child2 in from zero, with child2 starting 0.3 s later.
 */
using UnityEngine;
using System.Collections;

public class PanelAppear : MonoBehaviour {

    public void AppearAndDisappear()
    {
        TweenAlpha tw = TweenAlpha.Begin(this.gameObject, 0.5f, 1f);
        tw.animationCurve = AnimationCurve.EaseInOut(0f, 0f, 0.5f, 1f);
        StartCoroutine(dis());
    }

    public GameObject child1, child2;

    public void childCon()
    {
        TweenAlpha tw = TweenAlpha.Begin(child1, 0.4f, 1f);
        tw.from = 0f;
        tw.animationCurve = AnimationCurve.EaseInOut(0.1f, 0f, 0.5f, 1f);
        // Zeroing child2 first keeps it hidden during the tween's 0.3 s delay; otherwise it would
        // show its current alpha until the delay ends.
        child2.GetComponent<UISprite>().alpha = 0f;
        TweenAlpha tw3 = TweenAlpha.Begin(child2, 0.3f, 1f);
        tw3.from = 0f;
        tw3.delay = 0.3f;
        tw3.animationCurve = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);
    }

    IEnumerator dis()
    {
        yield return new WaitForSeconds(1f);
        TweenAlpha tw2 = TweenAlpha.Begin(this.gameObject, 1f, 0f);
        tw2.animationCurve = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);
    }
}
