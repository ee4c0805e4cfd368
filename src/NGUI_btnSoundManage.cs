/*
 * Music toggle that keeps PlayerPrefs "sound" at 0 for on and 1 for muted. Start only shows the
 * saved setting on the ButtonOn sprite. A click flips the value, swaps the sprite and stops or
 * starts the music through BGMControl. Both do nothing while SceneControl.instance is null.
 */
using UnityEngine;

public class NGUI_btnSoundManage : MonoBehaviour
{
    public UISprite ButtonOn;
    public UISprite ButtonOff;
    public AudioListener listener;
    public BGMControl control;

    void Start()
    {
        if (SceneControl.instance == null)
        {
            return;
        }
        if (control == null)
        {
            // Falls back to the shared BGMControl when none was assigned in the Inspector.
            control = BGMControl.instance;
        }
        if (PlayerPrefs.GetInt("sound") == 0)
            soundOn();
        else
            this.soundOff();
    }
    void soundOff()
    {
        ButtonOn.spriteName = "btn_popup_mute";
    }

    void soundOn()
    {
        ButtonOn.spriteName = "btn_popup_sound";
    }
    public void ButtonOnClick()
    {
        print("ButtonOnClick");
        if (SceneControl.instance != null)
        {
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                PlayerPrefs.SetInt("sound", 1);
                this.soundOff();
                control.BGMStop();
            }
            else
            {
                PlayerPrefs.SetInt("sound", 0);
                this.soundOn();
                control.BGMStart();
            }            
        }
    }
}
