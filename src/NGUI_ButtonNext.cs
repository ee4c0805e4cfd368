/*
 * Drives the "next" button of a tutorial script sequence. A click runs NextProcess, which,
 * depending on state and ScriptOn, does one of three things: leaves the scene at the last step,
 * shows the current script, or hides it and advances state while notifying the navigator and
 * tutorial panels. Lock and Unlock gray out and disable the button, and TwinkleStart and
 * TwinkleEnd pulse its parent panel. CloseScreen, Open and OpenScreen fade a cover panel in and
 * out. state counts from 1 and indexes ScriptOn and Script with state - 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NGUI_ButtonNext : MonoBehaviour
{
    #region Static
    static NGUI_ButtonNext _instance;
    public static NGUI_ButtonNext instance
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
    #endregion
    public int NaviNum = 1;
    public Navigator navi;
    public bool[] ScriptOn;
    public GameObject[] Script;

    public UIPanel finalBoard;
    public bool isActiveBoard = false;

    public int state = 1;
    public GameObject arrow;
    public UIPanel successPanel;
    public UIPanel clearPanel;

    bool locked = false;
    public ReTry retry;

    public UIPanel panel;
    public Collision co;
    float sum;
    float f = 0.1f;

    [HideInInspector]
    private TweenAlpha selfPanelTweenAlpha;
    [HideInInspector]
    private Collider btnCollider;

    public ButtonStart_2 control;

    public ExtraTutorialControl extraControl;

    public UIPanel Scene2ExtraButton;
    void Awake()
    {
        _instance = this;
        // The parent's TweenAlpha drives the twinkle. It may be missing, which NextProcess checks
        // before calling TwinkleEnd.
        selfPanelTweenAlpha = transform.parent.GetComponent<TweenAlpha>();
        btnCollider = GetComponent<Collider>();
    }
    void Start()
    {
        state = 1;

        // Scenes that have a success panel start with the button locked until Unlock is called.
        if (successPanel != null)
        {
            Lock();
        }
    }
    public void CloseBoard()
    {
        finalBoard.alpha = 0;
        isActiveBoard = false;
    }
    public void OpenBoard()
    {
        finalBoard.alpha = 1;
        isActiveBoard = true;
    }
    /// <summary>
    /// Clicks are ignored while locked is set by Lock.
    /// </summary>
    void NextOnClick()
    {
        if (locked)
        {
            return;
        }
        // The scene-2 extra button is hidden while a step runs; Exit shows it again.
        if(Scene2ExtraButton != null)
        {
            Scene2ExtraButton.alpha = 0f;
        }

        StartCoroutine(NextProcess());
    }

    bool isProcessing = false;
    IEnumerator NextProcess()
    {
        // A click during a step waits until that step is done.
        while (isProcessing == true)
            yield return null;

        // Cleared only at the end of this method; the yields inside the branches are where a
        // second click waits in the loop above.
        isProcessing = true;

        //첫 화면에서 넘어갈 때 여기에 걸리는구만
        if (state == NaviNum && ScriptOn[state - 1] == false)
        {
            yield return 0;

            // Only advances when another scene follows: with 6 scenes, indexes 0 through 4
            // qualify.
            if (Application.loadedLevel <= Application.levelCount-2)
            {
                TutorialPanel.noFlag = false;
                ButtonConstraint.disableFlag = false;
                // Scene index 3 does not load the next scene; it closes the script and opens the
                // redirect panel.
                if (Application.loadedLevel == 3)
                {
                    Exit();
                    // 정기 퀴즈 메뉴 화면으로 가기
                    RedirectManager.instance.OpenPanel();
                }
                else
                {
                    Application.LoadLevel(Application.loadedLevel + 1);
                }
            }
        }
        else if (this.ScriptOn[this.state - 1] == true)
        {
            yield return 0;

            #region 튜토리얼 연습처리 대본Ver
            // A pending script fades in and is marked shown, so the next click takes the advancing
            // branch below.
            TweenAlpha.Begin(Script[state - 1], 0.3f, 1.0f).animationCurve = AnimationCurve.EaseInOut(0f, 0f, 0.3f, 1);
            this.ScriptOn[this.state - 1] = false;

            if (selfPanelTweenAlpha != null)
            {
                TwinkleEnd(); 
            }
            #endregion
        }
        else
        {
            if (panel != null)
            {
                print("CloseScreen");
                StartCoroutine("CloseScreen");
            }
            yield return new WaitForSeconds(0.2f);

            #region 튜토리얼 연습처리 대본Ver
            if (this.Script[this.state - 1].GetComponent<TweenAlpha>())
            {
                // The script's own tween is turned off before zeroing alpha so it cannot fade the
                // script back in.
                this.Script[state - 1].GetComponent<TweenAlpha>().enabled = false;
            }
            this.Script[state - 1].GetComponent<UIPanel>().alpha = 0f;
            ScriptPanel.isOn = false;
            #endregion

            // state is capped at NaviNum, the step at which the first branch can leave the scene.
            state++;
            if (state > NaviNum)
                state = NaviNum;

            if (PanelManager.instance != null)
                PanelManager.instance.Init();

            if (arrow != null)
                arrow.SetActive(false);

            if (navi)
            {
                navi.NextState();

                // In scenes whose name contains "1", every step except 2 locks the button again
                // and stops its twinkle after advancing.
                if ((selfPanelTweenAlpha != null)
                    && (Application.loadedLevelName.Contains("1"))
                    && (state != 2))
                {
                    Lock();
                    TwinkleEnd();
                }

                if (co != null)
                    co.b = false;

                if (control != null)
                    control.Reset();

                if (extraControl != null)
                    extraControl.Recovery();
            }

            // Starts another pass, which waits through isProcessing until this one finishes.
            if (Application.loadedLevelName.Contains("1") == true && ScriptOn[0] == false && ScriptOn[1] == true)
            {
                StartCoroutine(NextProcess());
            }

            //튜토리얼 스킵
            if (PlayerPrefs.GetInt("tutorial") == 1)
            {
                TutorialPanel.instance.TutorialSkip();
            }
            //1씬 튜토리얼 처리, 상호작용 측정 처리에서 조사
            else if (Application.loadedLevelName.Contains("1") == true && state == 3)
            {
                if (PlayerPrefs.GetInt("Tutorial12") == 1)
                {
                    TutorialPanel.onFlag = false;
                    TutorialPanel.instance.TutorialSkip();
                }
                else
                {
                    StartCoroutine(Delay(1.7f));
                }
            }
            else if (Application.loadedLevelName.Contains("3") == true && state == 1)
            {
                if (PlayerPrefs.GetInt("Tutorial31") == 1)
                {
                    TutorialPanel.instance.TutorialSkip();
                }
                else
                {
                    StartCoroutine(Delay(0.0f));
                }
            }
            else if (Application.loadedLevelName.Contains("3") == true && state == 2)
            {
                if (PlayerPrefs.GetInt("Tutorial32") == 1)
                {
                    TutorialPanel.instance.TutorialSkip();
                }
                else
                {
                    StartCoroutine(Delay(0.0f));
                }
            }
            else if (Application.loadedLevelName.Contains("3") == true && state == 3)
            {
                if (PlayerPrefs.GetInt("Tutorial33") == 1)
                {
                    TutorialPanel.instance.TutorialSkip();
                }
                else
                {
                    StartCoroutine(Delay(0.0f));
                }
            }

            // Scenes with "5" in their name always open the tutorial panel, after half a second at
            // step 2 and at once otherwise.
            if (Application.loadedLevelName.Contains("5") == true && state != 2)
            {
                StartCoroutine(Delay(0.0f));
            }
            else if (Application.loadedLevelName.Contains("5") == true && state == 2)
            {
                StartCoroutine(Delay(0.5f));
            }
        }
        isProcessing = false;
    }

    /// <summary>
    /// The parameter f hides the field f, the fade step.
    /// </summary>
    IEnumerator Delay(float f)
    {
        yield return new WaitForSeconds(f);
        TutorialPanel.instance.OpenTutorial();
    }

    public void Lock()
    {
        // In scene 1 at state 2 the collider is disabled but locked stays false, so a direct
        // NextOnClick call is not blocked.
        if (Application.loadedLevelName.Contains("1") == true && state == 2)
        {
            
        }
        else
        {
            locked = true;
        }

        // Disabling the collider blocks UI clicks, and the dark gray tint shows the lock.
        btnCollider.enabled = false;
        this.gameObject.GetComponent<UISprite>().color = new Color(0.20f, 0.20f, 0.20f);
    }

    public void Unlock()
    {
        this.gameObject.GetComponent<UISprite>().color = Color.white;
        locked = false;
        btnCollider.enabled = true;
    }


    public void TwinkleStart()
    {
        selfPanelTweenAlpha.from = 1.0f;
        selfPanelTweenAlpha.to = 0.3f;
        selfPanelTweenAlpha.enabled = true;
    }

    public void TwinkleEnd()
    {
        selfPanelTweenAlpha.enabled = false;
        selfPanelTweenAlpha.GetComponent<UIPanel>().alpha = 1.0f;
    }

    public void Exit()
    {
        // Hides the current script and marks it pending again, so the next click fades it back in
        // instead of advancing.
        this.Script[this.state - 1].GetComponent<UIPanel>().alpha = 0f;
        this.ScriptOn[this.state - 1] = true;
        ScriptPanel.isOn = false;
        if(Scene2ExtraButton != null)
        {
            Scene2ExtraButton.alpha = 1f;
        }
    }

    IEnumerator CloseScreen()
    {
        yield return new WaitForEndOfFrame();
        // Each frame adds f (0.1) to the cover alpha, so it reaches 1 after about ten frames. Open
        // then waits 0.5 seconds, and OpenScreen lowers it by the same step; sum carries the value
        // between these coroutines.
        sum += f;
        panel.alpha = sum;
        if (sum < 1)
            StartCoroutine("CloseScreen");
        else
            StartCoroutine("Open");
    }

    IEnumerator Open()
    {
        yield return new WaitForSeconds(0.5f);
        StartCoroutine("OpenScreen");
    }

    IEnumerator OpenScreen()
    {
        yield return new WaitForEndOfFrame();
        sum -= f;
        panel.alpha = sum;
        if (sum > 0)
            StartCoroutine("OpenScreen");
    }
}
