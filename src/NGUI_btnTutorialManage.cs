/*
 * Toggles PlayerPrefs "tutorial" between 0 (ON) and 1 (OFF) and shows it with the button sprite
 * and label. The next button skips tutorial panels when the value is 1. Start writes the saved
 * value back, so a missing key starts ON.
 */
using UnityEngine;

public class NGUI_btnTutorialManage : MonoBehaviour
{
    public UISprite btn;
    private UILabel label;

    void Start()
    {
        label = this.btn.GetComponentInChildren<UILabel>();

        if (PlayerPrefs.GetInt("tutorial") == 0)
            tutorialOn();
        else
            this.tutorialOff();
    }


    void tutorialOff()
    {
        PlayerPrefs.SetInt("tutorial", 1);
        btn.spriteName = "btn_option_off";
        label.text = "OFF";
    }

    void tutorialOn()
    {
        PlayerPrefs.SetInt("tutorial", 0);
        btn.spriteName = "btn_option_on";
        label.text = "ON";
    }

    public void ButtonOnClick()
    {
        if (PlayerPrefs.GetInt("tutorial") == 0)
            tutorialOff();
        else
            this.tutorialOn();
    }
}
