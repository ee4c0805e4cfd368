// Stand-in for NGUI, the game's 2D interface kit: widgets and panels that hold their values, and
// tweens that really run. Compiled into the game's assembly with src/, as Unity compiles plug-ins.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	public Color color = Color.white;
	public int width = 100, height = 100;
	public Pivot pivot = Pivot.Center;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UISprite : UIWidget { public string spriteName = ""; }
public class UILabel : UIWidget { public string text = ""; }

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
	public int depth;
	public Vector4 clipRange;
}

public class UIAnchor : MonoBehaviour { public Vector2 relativeOffset; }
public class UIStretch : MonoBehaviour { public Vector2 relativeSize = Vector2.one; }
public class UIButton : MonoBehaviour { public string normalSprite = ""; }
public class UIScrollBar : MonoBehaviour { public float value; }

/// <summary>
/// Moves a value from "from" to "to" over duration seconds after delay, through the curve, starting
/// again from "from" each time it is enabled. Once: disables itself at the end; PingPong: goes back
/// and forth until disabled.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, PingPong }

	public Style style = Style.Once;
	public AnimationCurve animationCurve = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);
	public float duration = 1f;
	public float delay;
	float factor, waited, direction = 1f;

	void OnEnable ()
	{
		factor = 0f;
		waited = 0f;
		direction = 1f;
	}

	void Update ()
	{
		if (waited < delay)
		{
			waited += Time.deltaTime;
			return;
		}
		factor += (duration > 0f ? Time.deltaTime / duration : 1f) * direction;
		if (style == Style.PingPong && (factor > 1f || factor < 0f))
		{
			factor = Mathf.Clamp01(factor);
			direction = -direction;
		}
		Sample(animationCurve.Evaluate(Mathf.Clamp01(factor)));
		if (style == Style.Once && factor >= 1f) enabled = false;
	}

	protected abstract void Sample (float t);

	// Adds the tween if missing, starts it from the current value and returns it.
	protected static T Begin<T> (GameObject go, float duration) where T : UITweener
	{
		T tween = go.GetComponent<T>();
		if (tween == null) tween = go.AddComponent<T>();
		tween.duration = duration;
		tween.enabled = false;
		tween.enabled = true;
		return tween;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;

	public float alpha
	{
		get { UIPanel p = GetComponent<UIPanel>(); return p != null ? p.alpha : GetComponent<UIWidget>().alpha; }
		set { UIPanel p = GetComponent<UIPanel>(); if (p != null) p.alpha = value; else GetComponent<UIWidget>().alpha = value; }
	}

	protected override void Sample (float t) { alpha = from + (to - from) * t; }

	public static TweenAlpha Begin (GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = Begin<TweenAlpha>(go, duration);
		tween.from = tween.alpha;
		tween.to = alpha;
		return tween;
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;

	protected override void Sample (float t)
	{
		GetComponent<UIWidget>().color = new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
	}

	public static TweenColor Begin (GameObject go, float duration, Color color)
	{
		TweenColor tween = Begin<TweenColor>(go, duration);
		tween.from = go.GetComponent<UIWidget>().color;
		tween.to = color;
		return tween;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void Sample (float t) { transform.localPosition = Vector3.Lerp(from, to, t); }

	public static TweenPosition Begin (GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = Begin<TweenPosition>(go, duration);
		tween.from = go.transform.localPosition;
		tween.to = pos;
		return tween;
	}
}
