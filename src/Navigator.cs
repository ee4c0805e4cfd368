/*
 * Marks one of size dots as current; NextState advances state up to size, resetting every dot and
 * then lighting and pulsing the new one.
 */
using UnityEngine;

public class Navigator : MonoBehaviour
{
	public UISprite[] dots;
	public int size;
	public int state = 1;

	void Awake()
	{
		for (int i = 1; i < size; i++)
		{
			dots[i].GetComponent<TweenAlpha>().enabled = false;
		}
	}
	public void NextState()
	{
		if (state < size)
		{
			state++;

			for (int i = 0; i != size; i++)
			{
				dots[i].spriteName = "nav_off";
				dots[i].alpha = 0.4f;
				dots[i].GetComponent<TweenAlpha>().enabled = false;
			}

			// state counts from 1, hence index state - 1.
			dots[state - 1].spriteName = "nav_on";
			dots[state - 1].alpha = 0.8f;
			dots[state - 1].GetComponent<TweenAlpha>().enabled = true;
		}
	}
}
