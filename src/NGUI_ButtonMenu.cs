/*
 * Opens the menu panel with a 0.3 second ease-in-out fade to full alpha and hides it at once.
 * Awake stores the component as the static instance that other scripts call.
 */
using UnityEngine;

public class NGUI_ButtonMenu : MonoBehaviour
{
    public GameObject menu;
    public static NGUI_ButtonMenu _instance;
    public static NGUI_ButtonMenu instance
    {
        get
        {
            return _instance;
        }
        set
        {
            _instance = value;
        }
    }
    void Awake()
    {
        _instance = this;
    }
    public void OnClickButtonMenu()
    {
        TweenAlpha.Begin(menu, 0.3f, 1.0f).animationCurve = AnimationCurve.EaseInOut(0f, 0f, 0.3f, 1);
    }
    public void Exit()
    {
        menu.GetComponent<UIPanel>().alpha = 0f;
        // Removing the tween keeps a fade still in progress from raising alpha after the panel is
        // hidden.
        Destroy(menu.GetComponent<TweenAlpha>());
    }
}
