/*
 * Sets a UILabel's alpha from the state of a ScriptPanel: the label is fully opaque once the state
 * reaches SignalNum and faded to 0.2 before that. After any change of state, FixedUpdate keeps
 * reapplying the alpha while a countdown runs.
 */
using UnityEngine;

public class LabelAlpha : MonoBehaviour {
    private ScriptPanel scriptPanel;
    public int SignalNum;

    private int beState = 0;
    private int prState = 0;
    private bool CntStart = false;
    private int dCnt = 100;

    private UILabel thisLabel;
    private Vector3 initCenter1;
    private Vector3 initCenter2;

    void Start () {
        // The ScriptPanel is looked up five parents above this label, so the label must stay at
        // that depth under it.
        scriptPanel = transform.parent.parent.parent.parent.parent.GetComponent<ScriptPanel>();
        beState = prState = scriptPanel.State_get;

        thisLabel = GetComponent<UILabel>();

        if (prState >= SignalNum)
        {
            thisLabel.alpha = 1;
        }
        else
        {
            thisLabel.alpha = 0.2f;
        }
    }
    void FixedUpdate()
    {
        prState = scriptPanel.State_get;
        if ((prState != beState) || (CntStart == true))
        {
            if (CntStart == false)
            {
                CntStart = true;
                dCnt = 100;
            }

            if (prState >= SignalNum)
            {
                thisLabel.alpha = 1;
                if (prState > SignalNum)
                {
                }
            }
            else
            {
                thisLabel.alpha = 0.2f;
            }

            // The countdown starts at 100, so one change of state refreshes the alpha for 101
            // fixed ticks before CntStart clears.
            if (dCnt==0)
            {
                CntStart = false;
            }
            else if(dCnt <= 100)
            {
                dCnt--;
            }
            
        }
        beState = prState;
    }
}
