/*
 * A map button uses the last character of its object name as a digit. Digits 0 to 2 load scene
 * digit + 1, so a name ending in 2 loads index 3. Larger digits close the menu and open the
 * redirect panel.
 */
using UnityEngine;

public class NGUI_Menu : MonoBehaviour
{
    public int SCENE_NUM;

    private void OnClickMap()
    {

        int num = int.Parse(this.gameObject.name.Substring(this.gameObject.name.Length - 1, 1));

        if (num > 2)
        {
            NGUI_ButtonMenu.instance.Exit();
            RedirectManager.instance.OpenPanel();
        }
        else
        {
            Application.LoadLevel(num + 1);
        }
    }
}
