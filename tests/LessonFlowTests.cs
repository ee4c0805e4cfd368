/*
 * Builds lesson scenes in code around the Next button, then checks several behaviours in turn. It
 * covers how Next steps through scripts and states, how the blur and tutorial panels open and
 * remember having been seen, how Escape closes panels in order, how the script panel scrolls and
 * lights labels, and how the scene buttons change scenes and report them. Static flags such as
 * TutorialPanel.onFlag, ButtonConstraint.disableFlag and Menu.isOn keep their values across scene
 * loads, so the tests read them directly. The GameTest constructor resets them before each test.
 * PlayerPrefs keys such as Tutorial31 and tutorial decide whether a tutorial appears.
 */
using UnityEngine;
using Xunit;

// Stepping a lesson, its tutorial and blur, the panels, Escape and the scene buttons.
public class LessonFlowTests : GameTest
{
	/// <summary>
	/// Panels start at alpha 0 so the tests can see them fade in.
	/// </summary>
	static UIPanel Script (string name)
	{
		UIPanel panel = Add<UIPanel>(name);
		panel.alpha = 0f;
		return panel;
	}

	/// <summary>
	/// Two states, each with a script shown before it advances. NaviNum, navi.size and the number
	/// of dots all agree at 2, and each dot gets a TweenAlpha.
	/// </summary>
	static NGUI_ButtonNext Lesson ()
	{
		NGUI_ButtonNext next = NextButton();
		next.NaviNum = 2;
		next.ScriptOn = new[] { true, true };
		next.Script = new[] { Script("Script1").gameObject, Script("Script2").gameObject };
		next.panel = Script("Dark");
		next.navi = Add<Navigator>("Navigator");
		next.navi.size = 2;
		next.navi.dots = new[] { Add<UISprite>("Dot1"), Add<UISprite>("Dot2") };
		foreach (UISprite dot in next.navi.dots) dot.gameObject.AddComponent<TweenAlpha>();
		Tutorial();
		return next;
	}

	[Fact]
	public void Next_shows_each_script_then_steps_the_state_and_the_navigator_and_at_the_end_loads_the_next_lesson ()
	{
		Host.AddScene("Home", () => {});
		Host.AddScene("4", () => Lesson());
		Host.AddScene("5", () => {});
		Host.LoadScene("4");
		NGUI_ButtonNext next = NGUI_ButtonNext.instance;
		UIPanel script1 = next.Script[0].GetComponent<UIPanel>();
		Host.Frame();

		// The first click fades Script1 in while the state stays at 1.
		next.gameObject.SendMessage("NextOnClick");
		Assert.True(RunUntil(() => script1.alpha == 1f, 1f));
		Assert.Equal(1, next.state);

		next.gameObject.SendMessage("NextOnClick");
		Host.Frame();
		// The further clicks raise the dark panel. Under it, the state moves to 2, Script1 hides
		// and the navigator's lit dot moves from the first to the second.
		next.gameObject.SendMessage("NextOnClick");
		Host.Run(0.1f);
		Assert.True(next.panel.alpha > 0f);
		Assert.True(RunUntil(() => next.state == 2, 1f));
		Assert.Equal(0f, script1.alpha);
		Assert.Equal("nav_on", next.navi.dots[1].spriteName);
		Assert.Equal("nav_off", next.navi.dots[0].spriteName);
		Assert.True(RunUntil(() => next.panel.alpha <= 0f, 2f));
		Assert.Equal(1f, next.Script[1].GetComponent<UIPanel>().alpha);
		next.gameObject.SendMessage("NextOnClick");
		Host.Run(0.5f);
		Assert.Equal(2, next.state);
		// At the last state, a click loads scene "5" from scene "4", the scene whose name is one
		// higher.
		next.gameObject.SendMessage("NextOnClick");
		Host.Run(0.1f);
		Assert.Equal("5", Application.loadedLevelName);
	}

	[Fact]
	public void A_locked_Next_ignores_clicks_until_unlocked_and_twinkles_on_demand ()
	{
		Load("4", () => Lesson());
		NGUI_ButtonNext next = NGUI_ButtonNext.instance;
		Host.Frame();
		// While locked, the collider is off and clicks show nothing.
		next.Lock();
		next.gameObject.SendMessage("NextOnClick");
		Host.Run(0.5f);
		Assert.Equal(0f, next.Script[0].GetComponent<UIPanel>().alpha);
		Assert.False(next.GetComponent<BoxCollider>().enabled);

		next.Unlock();
		next.TwinkleStart();
		Host.Run(1.5f);
		Assert.True(next.GetComponent<BoxCollider>().enabled);
		// Twinkling swings the parent panel's alpha, so after 1.5 s it lies strictly between 0.3
		// and 1. TwinkleEnd restores it to 1 within a frame.
		Assert.InRange(next.transform.parent.GetComponent<UIPanel>().alpha, 0.3f, 0.99f);
		next.TwinkleEnd();
		Host.Frame();
		Assert.Equal(1f, next.transform.parent.GetComponent<UIPanel>().alpha);
	}

	[Fact]
	public void The_blur_opens_the_lesson_tutorial_once_and_the_next_visit_skips_it ()
	{
		Host.AddScene("Home", () => {});
		Host.AddScene("3", () =>
		{
			Lesson();
			Blur();
		});
		Host.LoadScene("3");
		Host.Run(1.1f);
		Assert.False(blurPanel.instance.isOn);

		// Closing the blur opens the tutorial, stores Tutorial31 = 1 for scene "3" and lifts the
		// button constraint.
		blurPanel.instance.CloseBlur();
		Host.Run(0.7f);
		Assert.True(TutorialPanel.onFlag);
		Assert.Equal(1f, TutorialPanel.instance.GetComponent<UIPanel>().alpha);
		Assert.Equal(1, PlayerPrefs.GetInt("Tutorial31"));
		Assert.False(ButtonConstraint.disableFlag);
		Host.Run(0.6f);
		TutorialPanel.instance.CloseTutorial();
		Assert.False(TutorialPanel.onFlag);
		Assert.Equal(0f, TutorialPanel.instance.GetComponent<UIPanel>().alpha);

		// On a second visit, the stored key keeps the tutorial closed.
		Host.LoadScene("3");
		Host.Run(1.1f);
		blurPanel.instance.CloseBlur();
		Host.Run(0.7f);
		Assert.False(TutorialPanel.onFlag);
		Assert.Equal(0f, TutorialPanel.instance.GetComponent<UIPanel>().alpha);
	}

	[Fact]
	public void With_tutorials_switched_off_each_lesson_skips_its_tutorial_except_lesson_5 ()
	{
		// "tutorial" at 1 switches tutorials off. In scene "4", the constraint holds while the
		// blur is up and is lifted when the blur closes, with no tutorial shown.
		PlayerPrefs.SetInt("tutorial", 1);
		System.Action lesson = () =>
		{
			Lesson();
			Blur();
		};
		Host.AddScene("Home", () => {});
		Host.AddScene("4", lesson);
		Host.AddScene("5", lesson);
		Host.LoadScene("4");
		Host.Run(1.1f);
		Assert.True(ButtonConstraint.disableFlag);
		blurPanel.instance.CloseBlur();
		Host.Run(0.7f);
		Assert.False(TutorialPanel.onFlag);
		Assert.False(ButtonConstraint.disableFlag);
		Assert.Equal(0f, TutorialPanel.instance.GetComponent<UIPanel>().alpha);

		NGUI_ButtonNext next = NGUI_ButtonNext.instance;
		// With the first state's script switched off, one click goes straight to state 2.
		next.ScriptOn[0] = false;
		next.gameObject.SendMessage("NextOnClick");
		Assert.True(RunUntil(() => next.state == 2, 1f));
		Assert.False(TutorialPanel.onFlag);

		// Scene "5" still shows its tutorial even with tutorials switched off.
		Host.LoadScene("5");
		Host.Run(1.1f);
		blurPanel.instance.CloseBlur();
		Host.Run(0.7f);
		Assert.True(TutorialPanel.onFlag);
		Assert.Equal(1f, TutorialPanel.instance.GetComponent<UIPanel>().alpha);
	}

	[Fact]
	public void Escape_closes_the_blur_the_tutorial_and_the_menu_in_turn_then_steps_back_a_scene ()
	{
		Host.AddScene("Logo", () => {});
		Host.AddScene("Home", () => {});
		Host.AddScene("4", () =>
		{
			NGUI_ButtonNext next = Lesson();
			Blur();
			NGUI_ButtonMenu menuButton = Add<NGUI_ButtonMenu>("MenuButton");
			menuButton.menu = Script("Menu").gameObject;
			menuButton.menu.AddComponent<Menu>();
			EscapeSystem escape = Add<EscapeSystem>("Escape");
			escape.menu = menuButton;
			escape.scriptNext = next;
			Add<BoxCollider>("MapButton").gameObject.AddComponent<ButtonConstraint>();
		});
		Host.LoadScene("4");
		Host.Run(1.1f);
		BoxCollider map = GameObject.Find("MapButton").GetComponent<BoxCollider>();

		// Escape with the blur up closes it, and the tutorial follows. While either the tutorial
		// or the menu is open, the map button's collider is moved to x = 10000, out of reach. Once
		// the menu closes, two frames put it back at the origin.
		Input.PressKey(KeyCode.Escape);
		Host.Run(1.3f);
		Assert.True(TutorialPanel.onFlag);
		Assert.Equal(new Vector3(10000, 0, 0), map.center);
		Input.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.False(TutorialPanel.onFlag);

		NGUI_ButtonMenu.instance.OnClickButtonMenu();
		Host.Run(0.5f);
		Assert.True(Menu.isOn);
		Assert.Equal(new Vector3(10000, 0, 0), map.center);
		Input.PressKey(KeyCode.Escape);
		Host.Frame();
		Host.Frame();
		Assert.False(Menu.isOn);
		Assert.Equal(Vector3.zero, map.center);

		// With nothing left open, Escape leaves lesson "4" for Home.
		Input.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.Equal("Home", Application.loadedLevelName);
	}

	/// <summary>
	/// SetLabelHeight is added only when num is above 0, so the first label has none.
	/// </summary>
	static UILabel ScriptLabel (GameObject row, int height, int signal, int num)
	{
		UILabel label = Add<UILabel>("Label" + signal, row);
		label.height = height;
		label.gameObject.AddComponent<LabelAlpha>().SignalNum = signal;
		if (num > 0) label.gameObject.AddComponent<SetLabelHeight>().num = num;
		return label;
	}

	[Fact]
	public void The_script_panel_scrolls_back_into_the_current_section_lights_the_labels_it_has_reached_and_brings_OK_back_for_each_question ()
	{
		ScriptPanel script = null;
		Load("4", () =>
		{
			script = Add<ScriptPanel>("ScriptPanel");
			script.gameObject.AddComponent<UIPanel>();
			script.Table = Go("Table", script.gameObject);
			GameObject row = Go("Row", Go("Column", Go("Scroll", script.Table)));
			// Label heights 350, 500 and 400 sum to 1250. With a 300 frame, 950 of that can
			// scroll, and the scroll values below are pixel offsets divided by 950.
			ScriptLabel(row, 350, 1, 0);
			ScriptLabel(row, 500, 2, 1);
			ScriptLabel(row, 400, 3, 2);
			script.FrameHeight = 300;
			script.isQuestion = new[] { false, true, true };
			script.buttons = Add<UIPanel>("Buttons");
			foreach (string name in new[] { "OK", "Check", "Next" }) Add<UIPanel>(name, script.buttons.gameObject);
			script.scrollBar = Add<UIScrollBar>("ScrollBar");
			script.scriptCol = Add<BoxCollider>("ScriptCollider");
			script.barBackCol = Add<BoxCollider>("BarBack");
			script.barForeCol = Add<BoxCollider>("BarFore");
		});
		Host.Run(0.1f);
		Assert.Equal(1, script.State_get);
		Assert.True(ScriptPanel.isOn);
		Assert.Equal(1f, GameObject.Find("Label1").GetComponent<UILabel>().alpha);
		Assert.Equal(0.2f, GameObject.Find("Label2").GetComponent<UILabel>().alpha);

		// Section 1 covers 0 to 350. Scrolling to 0.5 (475 px) is pulled back to 350 − 300 = 50,
		// which is about 0.053.
		script.scrollBar.value = 0.5f;
		Host.Run(1.5f);
		Assert.InRange(script.scrollBar.value, 50f / 950f - 0.001f, 50f / 950f + 0.01f);

		// Section 2 starts at 350, so the bar settles just under 350/950, which is about 0.368.
		// Because that section is a question, the buttons show, Next hides and the script collider
		// is turned off.
		script.NextState();
		Host.Run(0.6f);
		Assert.InRange(script.scrollBar.value, 350f / 950f - 0.02f, 350f / 950f);
		Assert.Equal(1f, GameObject.Find("Label2").GetComponent<UILabel>().alpha);
		Assert.True(script.buttonOn);
		Assert.False(script.scriptCol.enabled);
		Assert.Equal(0f, GameObject.Find("Next").GetComponent<UIPanel>().alpha);

		// OK moves the state from 2 to 3, turns the collider back on, hides OK and lights the
		// third label.
		script.gameObject.SendMessage("OKButton");
		Host.Run(0.1f);
		Assert.Equal(3, script.State_get);
		Assert.True(script.scriptCol.enabled);
		Assert.Equal(0f, GameObject.Find("OK").GetComponent<UIPanel>().alpha);
		Assert.Equal(1f, GameObject.Find("Next").GetComponent<UIPanel>().alpha);
		Assert.Equal(1f, GameObject.Find("Label3").GetComponent<UILabel>().alpha);

		// The last section is a question too: OK and Check come back for it.
		Host.Run(0.6f);
		Assert.Equal(1f, GameObject.Find("OK").GetComponent<UIPanel>().alpha);
		Assert.Equal(1f, GameObject.Find("Check").GetComponent<UIPanel>().alpha);
		Assert.Equal(0f, GameObject.Find("Next").GetComponent<UIPanel>().alpha);
		script.gameObject.SendMessage("OKButton");
		Host.Run(0.1f);
		Assert.Equal(1f, GameObject.Find("Next").GetComponent<UIPanel>().alpha);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void Next_Prev_Reset_and_Home_buttons_change_scene_and_report_it_with_the_seconds_since_the_last_report ()
	{
		StartServer();
		System.Action lesson = () =>
		{
			Add<ButtonSceneChange>("SceneButtons");
			Add<ButtonReset>("Reset");
			Add<ButtonHome>("HomeButton");
		};
		// Logo is loaded first so the app-wide objects, pointed at the server, carry on into the
		// lessons.
		Host.AddScene("Logo", AppWide);
		Host.AddScene("Home", () => {});
		Host.AddScene("1", lesson);
		Host.AddScene("2", lesson);
		Host.LoadScene("Logo");
		Host.LoadScene("1");
		Host.Run(1f);

		GameObject.Find("SceneButtons").GetComponent<ButtonSceneChange>().OnClickButtonNext();
		Host.Frame();
		Assert.Equal("2", Application.loadedLevelName);
		Host.Run(0.5f);
		// The reset button must clear noFlag and set the time factor back to 1.
		TutorialPanel.noFlag = true;
		Gravity.timeFactor = 4;
		GameObject.Find("Reset").GetComponent<ButtonReset>().OnClickButtonReset();
		Host.Frame();
		Assert.Equal("2", Application.loadedLevelName);
		Assert.False(TutorialPanel.noFlag);
		Assert.Equal(1, Gravity.timeFactor);
		GameObject.Find("SceneButtons").GetComponent<ButtonSceneChange>().OnClickButtonPrev();
		Host.Frame();
		Assert.Equal("1", Application.loadedLevelName);
		GameObject.Find("HomeButton").GetComponent<ButtonHome>().OnClickEventListener();
		Host.Frame();
		Assert.Equal("Home", Application.loadedLevelName);

		// The time field counts the seconds since the previous report: 1 s spent in "1", 0.5 s in
		// "2" before the reset, then about 0.01 for the clicks that come straight after.
		Assert.True(WaitFor(() => server.Lines("scene").Length == 4));
		string[] reports = server.Lines("scene");
		Assert.Contains(reports, r => r.StartsWith("scene scene=3&action=&time=1"));
		Assert.Contains(reports, r => r.StartsWith("scene scene=4&action=reset&time=0.5"));
		Assert.Contains(reports, r => r.StartsWith("scene scene=4&action=&time=0.01"));
		Assert.Contains(reports, r => r.StartsWith("scene scene=0&action=home&time=0.01"));
	}
}
