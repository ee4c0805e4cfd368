// The start: plays the Unity player's part in a few lines. It builds the launch scene and Home as
// the game's scenes hold them, runs the launch into Home, turns the quiz off in the options, taps
// start and lets the first lesson load.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
	/// <summary>
	/// The prefs that Changed compares; each snapshot holds them in this order, and GetInt gives 0
	/// for one never set.
	/// </summary>
	static readonly string[] flags = { "Tutorial11", "Tutorial2", "Tutorial31", "StartQuiz", "quiz", "sound", "sfx", "tutorial" };

	/// <summary>
	/// Makes a new object holding the one component T, under parent when one is given, and returns
	/// that component, so callers reach its object through .gameObject.
	/// </summary>
	static T Add<T> (string name, GameObject parent = null) where T : Component
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go.AddComponent<T>();
	}

	static void Main ()
	{
		Host.SceneLoaded += name => Console.WriteLine("scene loaded: " + name);
		// Added first, so Logo is index 0, the scene LoadScene(0) opens; BGMControl, SFXManager,
		// GlobalMethod and SceneControl call DontDestroyOnLoad in Awake, so they stay through
		// later loads.
		Host.AddScene("Logo", () =>
		{
			Add<LogoScene>("Logo");
			Add<SceneControl>("SceneControl");
			Add<GlobalMethod>("GlobalMethod").gameObject.AddComponent<WWWHelper>();
			// BGMControl and SFXManager take the AudioSource of their own object in Awake, so each
			// needs one beside it.
			Add<AudioSource>("BGM").gameObject.AddComponent<BGMControl>();
			Add<AudioSource>("SFX").gameObject.AddComponent<SFXManager>();
		});
		Host.AddScene("Home", BuildHome);
		Host.AddScene("1", () => Add<Camera>("Main Camera"));

		// As an earlier run left them.
		PlayerPrefs.SetInt("Tutorial11", 1);
		PlayerPrefs.SetInt("StartQuiz", 1);
		// The first snapshot: Tutorial11 and StartQuiz read 1, the rest 0.
		int[] before = flags.Select(PlayerPrefs.GetInt).ToArray();
		Host.LoadScene(0);
		Host.Run(3.5f);
		Changed(before);
		// BGMControl.Start plays the music unless "sound" is 1, and nothing here sets it before
		// the run.
		Console.WriteLine("music playing: " + BGMControl.instance.GetComponent<AudioSource>().isPlaying);

		// The intro animation ends by enabling the tap; the quiz option is turned off.
		new_mainAnim.instance.gameObject.SendMessage("touchEnableSet");
		before = flags.Select(PlayerPrefs.GetInt).ToArray();
		// Changed then prints only the prefs this click flipped.
		GameObject.Find("QuizOption").SendMessage("ButtonOnClick");
		Changed(before);
		Console.WriteLine("tap to start");
		GameObject.Find("Title").SendMessage("StartQuestionInMain");
		Host.Run(3f);
		Console.WriteLine("now in scene " + Application.loadedLevel + " \"" + Application.loadedLevelName + "\"");
	}

	static void Changed (int[] before)
	{
		// Prints a line only for a flag whose value differs, in the form "StartQuiz: 1 -> 0".
		for (int i = 0; i < flags.Length; i++)
			if (PlayerPrefs.GetInt(flags[i]) != before[i]) Console.WriteLine("  PlayerPrefs " + flags[i] + ": " + before[i] + " -> " + PlayerPrefs.GetInt(flags[i]));
	}

	static void BuildHome ()
	{
		// Host calls no Awake until the build returns, so every reference wired here is set before
		// any Awake reads it.
		new_mainAnim main = Add<new_mainAnim>("Main");
		main.gameObject.AddComponent<Animator>();
		main.title = Add<UILabel>("TitleText").gameObject;
		main.overlay = Add<UISprite>("Overlay").gameObject;
		main.sky = Add<UISprite>("Sky").gameObject;
		main.cloud = Add<UISprite>("Cloud").gameObject;
		main.building1 = Add<UISprite>("Building1").gameObject;
		main.building2 = Add<UISprite>("Building2").gameObject;
		main.building4 = Add<UISprite>("Building4").gameObject;
		main.building5 = Add<UISprite>("Building5").gameObject;
		main.rain = Add<new_rain>("Rain").gameObject;
		// Host skips Awake for an inactive object, so Rain's Awake runs only once it is activated.
		main.rain.SetActive(false);
		main.tree = Add<Animator>("Tree");
		main.building = Add<Animator>("Building");
		main.Board = Add<UIPanel>("Board");
		main.blur = Add<UISprite>("Blur").gameObject;
		main.ts = Add<TabScreen>("TabScreen");
		// UITweener only updates while enabled, so this tween waits until something turns it on.
		main.ts.gameObject.AddComponent<TweenAlpha>().enabled = false;

		StartQuestion start = Add<StartQuestion>("Title");
		start.main = main;
		QuizManager quiz = Add<QuizManager>("QuizManager");
		quiz.sq = start;
		quiz.PopupPanel = Add<UIPanel>("Popup");
		quiz.StartQuizLoadingPanel = Add<UIPanel>("StartQuizLoading");
		// AnswerTimer.Start takes QuizManager from its own object, so the two must share it.
		quiz.gameObject.AddComponent<AnswerTimer>();
		Add<QuizDataLoader>("QuizDataLoader");
		NGUI_btnQuizManage option = Add<NGUI_btnQuizManage>("QuizOption");
		option.btn = option.gameObject.AddComponent<UISprite>();
		Add<UILabel>("Label", option.gameObject);
	}
}
