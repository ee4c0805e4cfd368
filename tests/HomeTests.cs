/*
 * Drives the launch and Home scenes, the option buttons and the credits through the test host,
 * then checks scene names, panel alphas, saved PlayerPrefs choices and the report lines the local
 * quiz server writes to its log. Each scene is registered as a build callback and loaded by name
 * or index, and the test then advances frames or seconds before it asserts. BuildHome and
 * BuildOptions wire by hand the references the scripts expect. Where a test reads server lines,
 * StartServer must run before the scene that calls AppWide is built, because AppWide copies the
 * server URL into GlobalMethod only when a server exists.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Launch, Home, the options and the credits.
public class HomeTests : GameTest
{
	/// <summary>
	/// Sets every reference that new_mainAnim, StartQuestion, NGUI_Setting and EscapeSystem use
	/// here, because the scene is built in code. With quizBoard true, the quiz manager comes from
	/// QuizTests.BuildQuizBoard(false). Otherwise a QuizManager with only a popup panel is added,
	/// together with a QuizDataLoader, so that quiz.sq can still be set.
	/// </summary>
	new_mainAnim BuildHome (bool quizBoard = false)
	{
		AppWide();
		QuizManager quiz = quizBoard ? QuizTests.BuildQuizBoard(false) : null;
		new_mainAnim main = Add<new_mainAnim>("Main");
		main.gameObject.AddComponent<Animator>();
		main.title = Add<UILabel>("TitleText").gameObject;
		main.overlay = Add<UISprite>("Overlay").gameObject;
		main.sky = Add<UISprite>("Sky").gameObject;
		// The sky starts hidden, so the later check that a tap raises it to 1 measures the fade.
		main.sky.GetComponent<UISprite>().alpha = 0f;
		main.cloud = Add<UISprite>("Cloud").gameObject;
		main.building1 = Add<UISprite>("Building1").gameObject;
		main.building2 = Add<UISprite>("Building2").gameObject;
		main.building4 = Add<UISprite>("Building4").gameObject;
		main.building5 = Add<UISprite>("Building5").gameObject;
		main.rain = Add<new_rain>("Rain").gameObject;
		// The rain starts inactive, and the start test expects a tap to switch it on.
		main.rain.SetActive(false);
		main.tree = Add<Animator>("Tree");
		main.building = Add<Animator>("Building");
		main.Board = Add<UIPanel>("Board");
		main.Board.alpha = 0f;
		main.blur = Go("Blur");
		main.ts = Add<TabScreen>("TabScreen");
		main.ts.gameObject.AddComponent<UIPanel>();
		main.ts.gameObject.AddComponent<TweenAlpha>().enabled = false;
		StartQuestion start = Add<StartQuestion>("Title");
		start.main = main;
		if (quiz == null)
		{
			quiz = Add<QuizManager>("QuizManager");
			quiz.PopupPanel = Add<UIPanel>("Popup");
			Add<QuizDataLoader>("QuizDataLoader");
		}
		quiz.sq = start;
		NGUI_Setting setting = Add<NGUI_Setting>("SettingButton");
		setting.setting = Add<UIPanel>("Setting").gameObject;
		// The options panel starts at alpha 0, and the Escape test expects it back at 0 once the
		// options are closed.
		setting.setting.GetComponent<UIPanel>().alpha = 0f;
		EscapeSystem escape = Add<EscapeSystem>("Escape");
		escape.setting = setting;
		return main;
	}

	[Fact]
	public void Launch_resets_the_tutorial_flags_then_Home_loads_and_the_app_wide_objects_live_on ()
	{
		// All three keys are set to 1, so a sum of 0 after Home loads shows that launch cleared
		// each one.
		PlayerPrefs.SetInt("Tutorial11", 1);
		PlayerPrefs.SetInt("Tutorial31", 1);
		PlayerPrefs.SetInt("StartQuiz", 1);
		Host.AddScene("Logo", () =>
		{
			Add<LogoScene>("Logo");
			AppWide();
		});
		Host.AddScene("Home", () => Add<UIPanel>("Title"));
		// Index 0 is the first scene registered, Logo.
		Host.LoadScene(0);
		// Logo must still be showing at 2.9 seconds and Home must be loaded by 3.1 seconds, which
		// brackets the moment of the switch.
		Host.Run(2.9f);
		Assert.Equal("Logo", Application.loadedLevelName);
		Host.Run(0.2f);

		Assert.Equal("Home", Application.loadedLevelName);
		// The Logo scene's own object is gone, while the app-wide objects are still reachable
		// through their instances.
		Assert.Null(GameObject.Find("Logo"));
		Assert.Equal(0, PlayerPrefs.GetInt("Tutorial11") + PlayerPrefs.GetInt("Tutorial31") + PlayerPrefs.GetInt("StartQuiz"));
		Assert.True(SceneControl.instance != null && GlobalMethod.instance != null && WWWHelper.instance != null);
		Assert.True(BGMControl.instance.GetComponent<AudioSource>().isPlaying);
		Assert.False(SFXManager.instance.GetComponent<AudioSource>().mute);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void Home_options_board_and_escape_then_tap_to_start_fades_into_the_next_scene_and_reports_it ()
	{
		StartServer();
		Host.AddScene("Home", () => BuildHome());
		Host.AddScene("1", () => {});
		Host.LoadScene("Home");
		new_mainAnim main = new_mainAnim.instance;
		// Runs one frame so the Home objects have started before touchEnableSet is called.
		Host.Frame();
		main.touchEnableSet();

		NGUI_Setting.instance.OnClickButtonSetting();
		StartQuestion start = GameObject.Find("Title").GetComponent<StartQuestion>();
		// With the options open and "quiz" at 1, the value the option test shows as OFF, this tap
		// must not begin the scene change.
		PlayerPrefs.SetInt("quiz", 1);
		start.StartQuestionInMain();
		Assert.False(main.done);
		// Three presses of Escape, in turn: close the options, open the Board, close the Board.
		Input.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.False(main.isActiveOption);
		Assert.Equal(0f, GameObject.Find("Setting").GetComponent<UIPanel>().alpha);
		Input.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.Equal(1f, main.Board.alpha);
		Input.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.Equal(0f, main.Board.alpha);

		// With the options closed, the tap starts the transition: rain shows and the tab screen
		// hides.
		start.StartQuestionInMain();
		Assert.True(main.rain.activeSelf);
		Assert.False(main.ts.gameObject.activeSelf);
		// At 1.2 s the title has faded out and the sky in, but the scene has not changed yet. By
		// 2.6 s scene "1" is loaded.
		Host.Run(1.2f);
		Assert.Equal(0f, main.title.GetComponent<UILabel>().alpha);
		Assert.Equal(1f, main.sky.GetComponent<UISprite>().alpha);
		Assert.Equal("Home", Application.loadedLevelName);
		Host.Run(1.4f);
		Assert.Equal("1", Application.loadedLevelName);
		// WaitFor runs in real time because the server writes its log on its own thread. The extra
		// 300 ms gives any second report time to land before Assert.Single demands exactly one.
		Assert.True(WaitFor(() => server.Lines("scene").Length > 0));
		System.Threading.Thread.Sleep(300);
		Assert.StartsWith("scene scene=1&action=&time=", Assert.Single(server.Lines("scene")));

		main.CloseApplication();
		Assert.True(Host.quit);
	}

	[Fact]
	public void With_the_quiz_on_the_tap_at_Home_opens_the_quiz_instead_and_reopens_it_where_it_was_closed ()
	{
		StartServer();
		Host.AddScene("Home", () => BuildHome(true));
		Host.AddScene("1", () => {});
		Host.LoadScene("Home");
		Host.Frame();
		new_mainAnim.instance.touchEnableSet();
		StartQuestion start = GameObject.Find("Title").GetComponent<StartQuestion>();
		QuizManager quiz = QuizManager.instance;

		start.StartQuestionInMain();
		// The questions come from the server, so the wait is in real time rather than in frames.
		Assert.True(WaitFor(() => quiz.board.alpha == 1f));
		Assert.Equal(QuizDataLoader.instance.questionList[0].question, quiz.QuestionLabel.text);
		// The row count is kept so that reopening the quiz can be shown to add no rows.
		int items = quiz.Table.transform.childCount;
		QuizTests.Answer(true);
		Assert.True(RunUntil(() => quiz.numberLabel.text == "2/3", 1f));
		Input.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.Equal(0f, quiz.board.alpha);

		// Reopening shows the board at once, at the question where it was closed.
		start.StartQuestionInMain();
		Assert.Equal(1f, quiz.board.alpha);
		QuizTests.Answer(false);
		Assert.True(WaitFor(() => quiz.numberLabel.text == "3/3"));
		Assert.Equal(items, quiz.Table.transform.childCount);
		Assert.True(quiz.isCorrect[0]);
		Assert.True(WaitFor(() => server.Lines("answer").Length == 2));
		// The false answer to the second question is logged as question=1, so the number in the
		// report counts from 0.
		Assert.Contains(server.Lines("answer"), a => a.Contains("question=1&correct=0"));

		// After the last answer the popup shows. Escape dismisses it, a new tap leaves the board
		// hidden, and no scene load follows within 3 seconds.
		QuizTests.Answer(true);
		Assert.True(RunUntil(() => quiz.PopupPanel.alpha == 1f, 1f));
		Input.PressKey(KeyCode.Escape);
		Host.Frame();
		start.StartQuestionInMain();
		Assert.Equal(0f, quiz.board.alpha);
		Assert.Empty(Host.errors);
		Host.Run(3f);
		Assert.Equal("Home", Application.loadedLevelName);
	}

	[Fact]
	public void With_the_quiz_on_but_the_server_down_the_tap_falls_back_to_the_next_scene ()
	{
		StartServer();
		// The server is stopped before the scene is built, so the loader's request fails. The
		// error board must stay hidden and the Home transition must run as if the quiz were off.
		server.Stop();
		Host.AddScene("Home", () => BuildHome(true));
		Host.AddScene("1", () => {});
		Host.LoadScene("Home");
		Host.Frame();
		new_mainAnim.instance.touchEnableSet();

		GameObject.Find("Title").GetComponent<StartQuestion>().StartQuestionInMain();
		Assert.True(WaitFor(() => QuizDataLoader.instance.isConnectError));
		Assert.Equal(0f, QuizManager.instance.ErrorBoard.alpha);
		Assert.True(RunUntil(() => new_mainAnim.instance.done, 5.5f));
		Host.Run(2.6f);
		Assert.Equal("1", Application.loadedLevelName);
	}

	void BuildOptions ()
	{
		AppWide();
		// Each button gets a sprite child, found by name right after it is created. The quiz and
		// tutorial sprites also get a label child, which Label reads.
		Add<NGUI_btnSoundManage>("Sound").ButtonOn = Add<UISprite>("SoundSprite", GameObject.Find("Sound"));
		Add<NGUI_btnSFXManage>("Effects").ButtonOn = Add<UISprite>("EffectsSprite", GameObject.Find("Effects"));
		Add<NGUI_btnQuizManage>("Quiz").btn = Add<UISprite>("QuizSprite", GameObject.Find("Quiz"));
		Add<UILabel>("Label", GameObject.Find("QuizSprite"));
		Add<NGUI_btnTutorialManage>("TutorialOption").btn = Add<UISprite>("TutorialSprite", GameObject.Find("TutorialOption"));
		Add<UILabel>("Label", GameObject.Find("TutorialSprite"));
	}

	/// <summary>
	/// SendMessage calls ButtonOnClick on every component of the named object.
	/// </summary>
	static void Click (string name) { GameObject.Find(name).SendMessage("ButtonOnClick"); }
	/// <summary>
	/// Both helpers return the first sprite or label under the object, so each button must have
	/// only one.
	/// </summary>
	static string Sprite (string name) { return GameObject.Find(name).GetComponentInChildren<UISprite>().spriteName; }
	static string Label (string name) { return GameObject.Find(name).GetComponentInChildren<UILabel>().text; }

	[Fact]
	public void Option_buttons_switch_music_effects_quiz_and_tutorial_and_keep_the_choice ()
	{
		Load("Options", BuildOptions);
		Host.Frame();
		AudioSource music = BGMControl.instance.GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Assert.Equal("btn_popup_sound", Sprite("Sound"));

		Click("Sound");
		Assert.False(music.isPlaying);
		// For "sound", 1 means muted and 0 means playing, and the sprite name follows the value.
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Equal("btn_popup_mute", Sprite("Sound"));
		Click("Sound");
		Assert.True(music.isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));

		Click("Effects");
		Assert.True(SFXManager.instance.GetComponent<AudioSource>().mute);
		Assert.Equal(1, PlayerPrefs.GetInt("sfx"));
		Click("Quiz");
		Assert.Equal("OFF", Label("Quiz"));
		Assert.Equal(1, PlayerPrefs.GetInt("quiz"));
		Click("TutorialOption");
		Assert.Equal("OFF", Label("TutorialOption"));
		Assert.Equal(1, PlayerPrefs.GetInt("tutorial"));
	}

	[Fact]
	public void Saved_choices_apply_at_launch_and_show_on_the_buttons ()
	{
		// Setting all four keys before the scene loads checks that the choices are applied at
		// start-up and not only on a click.
		foreach (string key in new[] { "sound", "sfx", "quiz", "tutorial" }) PlayerPrefs.SetInt(key, 1);
		Load("Options", BuildOptions);
		Host.Frame();

		Assert.False(BGMControl.instance.GetComponent<AudioSource>().isPlaying);
		Assert.True(SFXManager.instance.GetComponent<AudioSource>().mute);
		Assert.Equal("btn_popup_mute", Sprite("Sound"));
		Assert.Equal("btn_popup_mute", Sprite("Effects"));
		Assert.Equal("OFF", Label("Quiz"));
		Assert.Equal("OFF", Label("TutorialOption"));
	}

	[Fact]
	public void Without_the_app_wide_objects_the_sound_button_does_nothing ()
	{
		Load("Options", () => Add<NGUI_btnSoundManage>("Sound").ButtonOn = Add<UISprite>("SoundSprite", GameObject.Find("Sound")));
		Host.Frame();
		Click("Sound");
		// With no BGMControl or other app-wide object present, the click saves nothing and leaves
		// the sprite name empty, and no error is logged.
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.Equal("", Sprite("Sound"));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void Credits_open_from_Home_scroll_to_their_end_and_lead_back_Home_once ()
	{
		StartServer();
		Host.AddScene("Home", () => BuildHome());
		Host.AddScene("credit", () =>
		{
			CreditCameraMovenent camera = Add<CreditCameraMovenent>("CreditCamera");
			// The camera moves to y = -100 over 1 second. At 0.5 s it should be about halfway,
			// between -60 and -40, and at 1.5 s within 2 units of the target.
			camera.targetPos = -100;
			camera.time = 1;
			UISprite logo = Add<UISprite>("Logo");
			logo.gameObject.AddComponent<UIStretch>().enabled = false;
			logo.gameObject.AddComponent<ChangeCreditLogo>();
			Add<UIAnchor>("Anchored").enabled = false;
			GameObject.Find("Anchored").AddComponent<CreditSpriteAnchor>();
			Add<FromCreditToHome>("HomeButton");
		});
		Host.LoadScene("Home");
		new_mainAnim.instance.OnClickCreditStart();
		Host.Frame();
		Assert.Equal("credit", Application.loadedLevelName);
		// Two more frames let the credit scripts set the logo sprite and enable the stretch and
		// anchor, which start disabled.
		Host.Frame();
		Host.Frame();

		UISprite creditLogo = GameObject.Find("Logo").GetComponent<UISprite>();
		Assert.Equal("img_credit_ios", creditLogo.spriteName);
		Assert.True(creditLogo.GetComponent<UIStretch>().enabled);
		Assert.True(GameObject.Find("Anchored").GetComponent<UIAnchor>().enabled);
		Transform camera = GameObject.Find("CreditCamera").transform;
		Host.Run(0.5f);
		Assert.InRange(camera.localPosition.y, -60f, -40f);
		Host.Run(1f);
		Assert.InRange(camera.localPosition.y, -102f, -100f);

		FromCreditToHome back = GameObject.Find("HomeButton").GetComponent<FromCreditToHome>();
		// Two clicks in a row must still produce a single Home report, checked again 0.2 s after
		// the first report appears.
		back.OnClickEventListener();
		back.OnClickEventListener();
		Host.Frame();
		Assert.Equal("Home", Application.loadedLevelName);
		Assert.True(WaitFor(() => server.Lines("scene").Length == 1));
		Host.Run(0.2f);
		Assert.Single(server.Lines("scene"));
		Assert.Contains("action=home", server.Lines("scene")[0]);
	}
}
