/*
 * Shows and hides the settings panel by setting its alpha to 1 or 0, and mirrors that into
 * new_mainAnim.instance.isActiveOption. Awake stores the component as the static instance.
 */
using UnityEngine;

public class NGUI_Setting : MonoBehaviour
{
    public GameObject setting;
    private static NGUI_Setting _instance;
    public static NGUI_Setting instance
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
    public void OnClickButtonSetting()
    {
        setting.GetComponent<UIPanel>().alpha = 1f;
        new_mainAnim.instance.isActiveOption = true;
    }
    public void Exit()
    {
        setting.GetComponent<UIPanel>().alpha = 0f;
        new_mainAnim.instance.isActiveOption = false;
    }
}
