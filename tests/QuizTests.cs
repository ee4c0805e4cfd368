/*
 * Builds the quiz scene from bare game objects and components, loads it against a local server,
 * and drives it by tapping answers while checking labels, images, panel alpha and the lines the
 * server records. BuildQuizBoard wires a QuizManager to panels that start hidden and to an
 * inactive Prefabs holder whose Item template carries a collider, a ClickAnswer and a Label child.
 * BuildQuizScene adds the result, description and escape objects and parents its result row to
 * that same Prefabs holder, so the board must be built first. Each test starts the server before
 * the scene loads.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The quiz scene against the quiz server stand-in.
public class QuizTests : GameTest
{
	/// <summary>
	/// Panels start at alpha 0, so a test can wait for alpha 1 as the sign that the scene code
	/// opened them.
	/// </summary>
	static UIPanel Panel (string name)
	{
		UIPanel panel = Add<UIPanel>(name);
		panel.alpha = 0f;
		return panel;
	}

	/// <summary>The quiz board as the Home and quiz scenes hold it; the quiz scene also has its
	/// loading objects.</summary>
	public static QuizManager BuildQuizBoard (bool quizScene)
	{
		GameObject prefabs = Go("Prefabs");
		// With the holder inactive, the Item and ResultItem templates under it are inactive in the
		// hierarchy too.
		prefabs.SetActive(false);
		QuizManager quiz = Add<QuizManager>("QuizManager");
		quiz.gameObject.AddComponent<AnswerTimer>();
		quiz.board = Panel("Board");
		UISprite questionBackground = Add<UISprite>("QuestionBackground");
		quiz.QuestionLabel = Add<UILabel>("Question", questionBackground.gameObject);
		quiz.closeBtn = Add<UISprite>("Close");
		quiz.closeBtn.gameObject.AddComponent<BoxCollider>();
		quiz.nextBtn = Add<UISprite>("NextQuestion");
		quiz.nextBtn.gameObject.AddComponent<BoxCollider>();
		UISprite item = Add<UISprite>("Item", prefabs);
		item.gameObject.AddComponent<BoxCollider>();
		item.gameObject.AddComponent<ClickAnswer>();
		Add<UILabel>("Label", item.gameObject);
		quiz.Item = item.gameObject;
		quiz.Table = Go("Table");
		quiz.numberLabel = Add<UILabel>("Number");
		quiz.WrongImage = Go("Wrong");
		quiz.CorrectImage = Go("Correct");
		quiz.WrongImage.SetActive(false);
		quiz.CorrectImage.SetActive(false);
		quiz.KimWordCloseBtn = Go("KimWordClose");
		quiz.startQuizLoading = Go("StartQuizLoading");
		quiz.StartQuizLoadingPanel = Panel("StartQuizLoadingPanel");
		quiz.ErrorBoard = Panel("ErrorBoard");
		quiz.PopupPanel = Panel("Popup");
		quiz.GuidePopupPanel = Panel("Guide");
		// The Home build passes false and leaves loading and loading_text unset.
		if (quizScene)
		{
			quiz.loading = Go("Loading");
			quiz.loading_text = Go("LoadingText");
		}
		Add<QuizDataLoader>("QuizDataLoader");
		return quiz;
	}

	void BuildQuizScene ()
	{
		AppWide();
		BuildQuizBoard(true);
		ResultManager result = Add<ResultManager>("Result");
		result.ResultBoard = Panel("ResultBoard");
		result.KimWordBoard = Panel("KimWordBoard");
		result.Table = Go("ResultTable");
		// Parents the row to the Prefabs object made in BuildQuizBoard, which is why
		// BuildQuizBoard runs before this.
		GameObject row = Go("ResultItem", GameObject.Find("Prefabs"));
		Add<UISprite>("Image", row);
		Add<UILabel>("Label", row);
		row.AddComponent<ClickDescription>();
		result.Item = row;
		result.panel = Add<UIPanel>("ResultClip");
		result.board = Add<UISprite>("ResultBackground");
		result.confirmBtn = Add<UISprite>("Confirm");
		DescriptionManager description = Add<DescriptionManager>("Description");
		description.board = Panel("DescriptionBoard");
		description.questionLabel = Add<UILabel>("DescriptionQuestion");
		description.descriptionLabel = Add<UILabel>("DescriptionText");
		Add<EscapeSystem>("Escape");
	}

	/// <summary>Taps the right or a wrong answer, then the check button.</summary>
	internal static void Answer (bool right)
	{
		QuizManager quiz = QuizManager.instance;
		// The current question index comes from the first character of the number label: "2/3"
		// gives '2' - '1' = 1. This reads only one digit, so it holds for at most nine questions.
		Question question = QuizDataLoader.instance.questionList[quiz.numberLabel.text[0] - '1'];
		// Takes the first label matching answer[0] when right is true, or the first that differs
		// when it is false. That label's parent is the clickable item.
		UILabel label = quiz.Table.GetComponentsInChildren<UILabel>().First(l => (l.text == question.answer[0]) == right);
		label.transform.parent.gameObject.SendMessage("OnClick");
		// The item's OnClick selects the answer first, then AnswerCheck grades it.
		quiz.AnswerCheck();
	}

	[Fact]
	public void The_quiz_loads_checks_and_reports_each_answer_then_lists_the_results_with_their_descriptions ()
	{
		StartServer();
		Host.AddScene("Home", () => {});
		Host.AddScene("quiz", BuildQuizScene);
		Host.LoadScene("quiz");
		QuizManager quiz = QuizManager.instance;
		Assert.True(WaitFor(() => quiz.board.alpha == 1f));
		Assert.Equal("What keeps the bus, the ship and the clouds on the Earth?", quiz.QuestionLabel.text);
		Assert.Equal("1/3", quiz.numberLabel.text);
		Assert.Equal(3, quiz.Table.GetComponentsInChildren<UILabel>().Length);
		Assert.Equal(new[] { "Gravity", "The Earth's spin", "Wind" }, quiz.Table.GetComponentsInChildren<UILabel>().Select(l => l.text).OrderBy(t => t));

		// Waiting half a second before the first answer is what makes the first reported time
		// start with 0.5.
		Host.Run(0.5f);
		Answer(true);
		Host.Frame();
		Assert.True(quiz.CorrectImage.activeSelf);
		// The second question offers four choices, unlike the first.
		Assert.True(RunUntil(() => quiz.numberLabel.text == "2/3", 1f));
		Assert.Equal(4, quiz.Table.GetComponentsInChildren<UILabel>().Length);
		Answer(false);
		Host.Frame();
		Assert.True(quiz.WrongImage.activeSelf);
		Assert.True(RunUntil(() => quiz.numberLabel.text == "3/3", 1f));
		Answer(true);
		Assert.True(RunUntil(() => quiz.PopupPanel.alpha == 1f, 1f));
		Assert.Equal(0f, quiz.board.alpha);
		// Finishing the main quiz sets StartQuiz to 1. The guide test expects it to stay 0.
		Assert.Equal(1, PlayerPrefs.GetInt("StartQuiz"));

		quiz.ShowResultPanel();
		Assert.Equal(1f, ResultManager.instance.ResultBoard.alpha);
		// The sprites follow the answers given: img_O for the right ones, img_X for the wrong
		// second one.
		Assert.Equal(new[] { "img_O", "img_X", "img_O" }, Enumerable.Range(0, 3).Select(i => GameObject.Find("ResultItem" + i).transform.FindChild("Image").GetComponent<UISprite>().spriteName));
		GameObject.Find("ResultItem1").SendMessage("OnClick");
		Assert.Equal(1f, DescriptionManager.instance.board.alpha);
		Assert.StartsWith("The pull between two bodies grows", DescriptionManager.instance.descriptionLabel.text);
		// Escape closes the description opened by the row click.
		Input.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.False(DescriptionManager.instance.isDescriptionActive);
		quiz.ShowResultPanel();
		Host.Frame();
		Assert.Equal(3, ResultManager.instance.Table.transform.childCount);

		// Reports reach the server on their own schedule, so the test waits for all three lines
		// and matches them with Contains, not by order.
		Assert.True(WaitFor(() => server.Lines("answer").Length == 3));
		string[] answers = server.Lines("answer");
		Assert.Contains(answers, a => a.StartsWith("answer scene=0&question=0&correct=1&time=0.5"));
		Assert.Contains(answers, a => a.StartsWith("answer scene=0&question=1&correct=0&time="));
		Assert.Contains(answers, a => a.StartsWith("answer scene=0&question=2&correct=1&time="));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void A_Korean_device_gets_the_Korean_block ()
	{
		StartServer();
		Application.systemLanguage = SystemLanguage.Korean;
		Load("quiz", BuildQuizScene);
		Assert.True(WaitFor(() => QuizManager.instance.board.alpha == 1f));
		// On a Korean device the language order is 1, and the first question shown is entry 3 of
		// questionList.
		Assert.Equal(1, QuizDataLoader.instance.ReturnLauguageOrder());
		Assert.Equal(QuizDataLoader.instance.questionList[3].question, QuizManager.instance.QuestionLabel.text);
	}

	[Fact]
	public void The_guide_quiz_reports_as_the_main_quiz_and_leaves_StartQuiz_alone ()
	{
		StartServer();
		Load("quiz", () =>
		{
			BuildQuizScene();
			// sceneNumber is set inside the build callback, before the scene starts. With "-3" the
			// answers are still reported as scene=1.
			GameObject.Find("GlobalMethod").GetComponent<GlobalMethod>().sceneNumber = "-3";
		});
		QuizManager quiz = QuizManager.instance;
		Assert.True(WaitFor(() => quiz.board.alpha == 1f));
		for (int i = 0; i < 3; i++)
		{
			Answer(true);
			// Pausing 0.8 seconds after each answer lets the board move to the next question
			// before the next tap.
			Host.Run(0.8f);
		}
		Assert.Equal(1f, quiz.PopupPanel.alpha);
		Assert.True(WaitFor(() => server.Lines("answer").Length == 3));
		Assert.All(server.Lines("answer"), line => Assert.StartsWith("answer scene=1&", line));
		Assert.Equal(0, PlayerPrefs.GetInt("StartQuiz"));
	}

	[Fact]
	public void When_the_server_cannot_be_reached_the_error_board_opens ()
	{
		StartServer();
		// Stopping the server before the load makes the data request fail.
		server.Stop();
		Load("quiz", BuildQuizScene);
		Assert.True(WaitFor(() => QuizDataLoader.instance.isConnectError));
		Assert.Equal(1f, QuizManager.instance.ErrorBoard.alpha);
		Assert.Equal(0f, QuizManager.instance.board.alpha);
	}
}
