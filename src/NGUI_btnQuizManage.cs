/*
 * Toggles PlayerPrefs "quiz" between 0 (ON) and 1 (OFF) and shows it with the button sprite and
 * label text. Start writes the saved value back, so a missing key, read as 0, makes the option
 * start ON.
 */
using UnityEngine;

public class NGUI_btnQuizManage : MonoBehaviour
{
    public UISprite btn;
    private UILabel label;

    void Start()
    {
        label = this.btn.GetComponentInChildren<UILabel>();

        if (PlayerPrefs.GetInt("quiz") == 0)
            quizOn();
        else
            this.quizOff();
    }


    void quizOff()
    {
        PlayerPrefs.SetInt("quiz", 1);
        btn.spriteName = "btn_option_off";
        label.text = "OFF";
    }

    void quizOn()
    {
        PlayerPrefs.SetInt("quiz", 0);
        btn.spriteName = "btn_option_on";
        label.text = "ON";
    }

    public void ButtonOnClick()
    {
        if (PlayerPrefs.GetInt("quiz") == 0)
            quizOff();
        else
            this.quizOn();
    }
}
