/*
 * On Awake, for size "large" or "middle", sets label width to 40% of screen height (1080 → 432).
 */
using UnityEngine;

public class TitleLenthControl : MonoBehaviour {

	void Awake()
	{

		if(PlayerPrefs.GetString("size") == "large" || PlayerPrefs.GetString("size") == "middle")
		{
			GetComponent<UILabel>().width = (int)(Screen.height*0.4f);
		}
	}
}
