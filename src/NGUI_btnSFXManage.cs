/*
 * Sound-effects toggle that keeps PlayerPrefs "sfx" at 0 for on and 1 for muted. Start only shows
 * the saved setting on the ButtonOn sprite. A click flips the value, swaps the sprite and calls
 * Mute or Play on the SFXManager. Both do nothing while SceneControl.instance is null.
 */
using UnityEngine;

public class NGUI_btnSFXManage : MonoBehaviour
{
    public UISprite ButtonOn;
    public UISprite ButtonOff;
    public AudioListener listener;
    public SFXManager manager;

    void Start()
    {
        if(SceneControl.instance == null)
        {
            return;
        }
        if (manager == null)
        {
            // Falls back to the shared SFXManager when none was assigned in the Inspector.
            manager = SFXManager.instance;
        }
        if (PlayerPrefs.GetInt("sfx") == 0)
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
        if (SceneControl.instance != null)
        {
            if (PlayerPrefs.GetInt("sfx") == 0)
            {                
                PlayerPrefs.SetInt("sfx", 1);
                this.soundOff();
                manager.Mute();
            }
            else
            {                
                PlayerPrefs.SetInt("sfx", 0);
                this.soundOn();
                manager.Play();
            }
        }
    }
}
