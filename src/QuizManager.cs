/*
 * Runs the quiz board: once the data loader reports its questions ready, it builds answer slots,
 * shows one question at a time with its answers in random order, grades the chosen slot, reports
 * each result and finally opens a popup. Questions sit in one shared list in blocks of
 * QuestionLenth per language, addressed as index + qNum. Update only drives setup until Init sets
 * inactiveUpdate; after that, answer clicks, AnswerCheck, the Checking coroutine and NextQuestion
 * move play along. While data is missing it either asks the loader to reconnect or spins a loading
 * icon and returns to the start scene after five seconds.
 */
using UnityEngine;
using System.Collections;

public class QuizManager : MonoBehaviour {
	/// <summary>
	/// 0 when the scene number is "-2" and 1 otherwise, and sent with each graded answer.
	/// </summary>
	private int 				sceneNum;
	private string				correctAnswer;
	private string				solveTime;

	public UIPanel board;
	public GameObject loading,
					  loading_text;
	public UILabel				QuestionLabel;
	public UISprite 			closeBtn,
								nextBtn;
	private Collider			closeCollider,
								nextCollider;
	public GameObject 			Item,
				      			Table;
	public bool					isTimer;
	/// <summary>
	/// Start of the current language's block in questionList, kept equal to the language order
	/// times QuestionLenth.
	/// </summary>
	private int					index;

	private float				loadingTime;
	//item
	private UISprite[]			answerSprite;
	private UILabel[]			answerLabel;
	private BoxCollider[]		answerCollider;
	private bool[]				isOnClicked;
	private Color				normalColor	= Color.white,
							   	checkColor  = new Color(0.296f, 0.257f, 0.054f);
	public bool[]				isCorrect;

	//state label
	public UILabel				numberLabel;

	//correct & wrong Image
	public GameObject			WrongImage,
						  		CorrectImage,
						  		KimWordCloseBtn;

	public GameObject 			startQuizLoading;
	public UIPanel 				StartQuizLoadingPanel;

	public UIPanel 				ErrorBoard;

	//question number
	private int					qNum,
								QuestionLenth,
								checkNum;

	public bool					inactiveUpdate;
	private static QuizManager	_instance;

	private AnswerTimer			timer;
	private QuizDataLoader		dataLoader;
	/// <summary>
	/// correctIndex is the slot that received answer[0]; answerLen is the largest answer count in
	/// the block and so the number of slots that get built.
	/// </summary>
	private int					correctIndex,
								answerLen;
	private float				exampleStartX,
								exampleStartY;

	public UIPanel				PopupPanel;
	public StartQuestion 		sq;
	public UIPanel				GuidePopupPanel;

	public bool					isActiveQuizBoard,
						  		isActivePopupBoard;

	private float				time, i;
	public bool 				isActiveStartScene;

	private bool				isConnect;
	public static QuizManager instance {
		get {
			return _instance;
		}
		set {
			_instance = value;
		}
	}

	void Awake() {
		_instance = this;

		if (GlobalMethod.instance.ReturnSceneNumber() == "-2") {
			sceneNum = 0;	//튜토리얼일 때
		} else {
			sceneNum = 1;	//메인일때
		}

		time = 0;
		isActiveQuizBoard = false;
		isActivePopupBoard = false;
	}

	void Update () {	
		// Once set, setup and reconnect polling stop, so each of them runs a single time instead
		// of every frame.
		if (inactiveUpdate) {
			return;
		}

		//퀴즈매니저가 데이터를 다 불러왔나?
		if (QuizDataLoader.instance.isLoading) {
			Init();
			QuestionSetting();
			OnOpenQuizBoard();
			return;
		} else {
			//인터넷이 연결이 꺼진 경우, 데이터를 가져오지 못함.
			//아무 동작도 하지 않는 loading창을 활성해주고 인터넷이 접속되자마자
			//퀴즈를 다시 불러오게 만들어주도록 한다.
			if (loading == null) {	//처음 세팅이 아닌 경우
				// With no loading object, only the start-scene wait runs: the icon turns 30
				// degrees per second, and after 5 seconds play returns to the start scene and
				// Update stops.
				if (isActiveStartScene) {
					time += Time.deltaTime;
					startQuizLoading.transform.localEulerAngles = new Vector3(0, 0, time * -30);
					if (time > 5) {
						//start scene으로 돌아가게 만들어줌.
						isActiveStartScene = false;
						inactiveUpdate = true;
						sq.StartScene();
					}
				}
				return;
			}
			
			// A loading object means first setup, so the loader is asked to connect once and
			// polling stops.
			inactiveUpdate = true;
			QuizDataLoader.instance.TryConnect();
		}
	}

	public void OpenPopupPanel() {
		// In the "-2" scene this stores StartQuiz=1, and StartQuestion then falls back to the
		// start scene instead of opening the quiz.
		if (GlobalMethod.instance.ReturnSceneNumber() == "-2") {
			PlayerPrefs.SetInt("StartQuiz", 1);
		}
		isActivePopupBoard = true;
		PopupPanel.alpha = 1;
	}

	public void ClosePopupPanel() {
		isActivePopupBoard = false;
		PopupPanel.alpha = 0;
		sq.Close();
	}

	public void OpenGuidePanel() {
		GuidePopupPanel.alpha = 1;
	}
	public void OnOpenQuizBoard() {
		if (StartQuizLoadingPanel != null) {
			StartQuizLoadingPanel.alpha = 1;
		}

		if (GlobalMethod.instance.ReturnSceneNumber() == "-3") {
			GuidePopupPanel.alpha = 0;
		}
		
		// Past the last question the loading panel stays shown and the board does not reopen.
		if (QuestionLenth - 1 < qNum) {
			return;
		}
		if (StartQuizLoadingPanel != null) {
			StartQuizLoadingPanel.alpha = 0;
		}
		dataLoader.ReturnLauguageOrder();
		// In the "-2" scene, stepping qNum back and calling NextQuestion redraws the same question
		// after the language code refreshes, e.g. qNum 2 goes to 1 and back to 2.
		if (index == dataLoader.ReturnLauguageOrder() * QuestionLenth && 
			GlobalMethod.instance.ReturnSceneNumber() == "-2") {
			qNum--;
			NextQuestion();
		}
		board.alpha = 1;
		Resume();
		if (sq != null) {
			sq.done = true;
		}
	}
	public void OnOpenErrorBoard() {
		ErrorBoard.alpha = 1;
	}
	//Error Board에서 김단어 버튼을 누르면 qustion, result board는 닫아준다.
	public void OnOpenKimBoardInError() {
		ErrorBoard.alpha = 0;
		KimWordCloseBtn.SetActive(false);
		ResultManager.instance.OnOpenKimWordBard();
	}
	/// <summary>
	/// Closing also clears sq.done, so StartQuestion can open the quiz again.
	/// </summary>
	public void OnClickCloseButton() {
		isActiveQuizBoard = false;
		board.alpha = 0;
		if (sq != null) {
			sq.Close();
		}
		Pause();
	}
	public void OnClickAnswerButton(int clickNum) {
		// Only one slot stays marked: the clicked slot gets the pressed sprite and dark label, and
		// any other marked slot among this question's answers is cleared.
		ActiveNextBtn();
		
		checkNum = clickNum;
		isOnClicked[clickNum] = true;
		answerLabel[clickNum].color = checkColor;
		answerSprite[clickNum].spriteName = "btn_select_push";
		for (int i = 0; i < dataLoader.questionList[index + qNum].answerLen; i++) {
			if (i == clickNum) {
				continue;
			}
			if (isOnClicked[i]) {
				isOnClicked[i] = false;
				answerLabel[i].color = normalColor;
				answerSprite[i].spriteName = "btn_select";	
			}
		}
	}

	public void AnswerCheck() {
		isTimer = false;
		// Elapsed time is taken as text before the timer resets, and Next and Close stay off until
		// NextQuestion runs.
		solveTime = timer.time + string.Empty;
		timer.Reset();
		InactiveNextButton();
		InactiveCloseButton();
		
		
		// The answer is right when the last selected slot is the one SwapExample gave answer[0];
		// the outcome is kept per question in isCorrect.
		if (checkNum == correctIndex) {
			// right answer
			correctAnswer = "1";
			ShowCorrectImage ();
			isCorrect[qNum] = true;
		} else {
			// wrong answer
			correctAnswer = "0";
			ShowWrongImage();
			isCorrect[qNum] = false;
		}
		// All answer colliders turn off, so no second answer can be picked during the 0.75 second
		// feedback.
		for (int i = 0; i < answerLen; i++) {
			answerCollider[i].enabled = false;
		}
		StartCoroutine (Checking ());
	}
	IEnumerator Checking() {
		// Reports scene kind, question number, "1" or "0" and solve time before the feedback
		// pause, then hides the image and advances.
		GlobalMethod.instance.Throw(sceneNum, qNum, correctAnswer, solveTime, true);

		yield return new WaitForSeconds(0.75f);
		HideImage ();
		NextQuestion ();
	}
	public void NextQuestion() {
		// After the last question qNum steps past it, the board closes and the results popup
		// opens.
		if (QuestionLenth - 1 <= qNum) {
			//자세히보기 창 보여주기
			qNum++;
			OnClickCloseButton();
			OpenPopupPanel();
		} else {
			// The language code refreshes before index is recomputed, so a language change between
			// questions switches block while keeping qNum.
			dataLoader.SetLanguageCode();
			index = dataLoader.ReturnLauguageOrder() * QuestionLenth;
			InactiveNextButton();
			ActiveCloseBtn();
			qNum++;
			// The label shows the question's number counted from one, e.g. qNum 2 of 5 reads
			// "3/5".
			numberLabel.text = (qNum + 1) + "/" + QuestionLenth;
			QuestionLabel.text = dataLoader.questionList[index + qNum].question;
			ResetExample();
			SwapExample();
		}
	}

	public void initSetting() {
		Init();
		QuestionSetting();
	}

	private void Init() {
		// Set first so Update does not run setup again on later frames.
		inactiveUpdate = true;
		dataLoader = QuizDataLoader.instance;
		QuestionLenth = QuizDataLoader.instance.QuestionLength;
		// For example, language order 1 with 4 questions starts the block at index 4, so the third
		// question is questionList[6].
		index = dataLoader.ReturnLauguageOrder() * QuestionLenth;
		
		isCorrect = new bool[QuestionLenth];

		closeCollider = closeBtn.GetComponent<Collider>();
		nextCollider = nextBtn.GetComponent<Collider>();
		timer = GetComponent<AnswerTimer>();
		if (loading != null) {
			loading.SetActive(false);
			loading_text.SetActive(false);
		}

		InactiveNextButton();
		timer.Reset();
		if (GlobalMethod.instance.ReturnSceneNumber() == "-3") {
			OpenGuidePanel();
		}
	}
	public void ActiveCloseBtn() {
		closeCollider.enabled = true;
		closeBtn.color = Color.white;
	}
	public void InactiveCloseButton() {
		closeCollider.enabled = false;
		closeBtn.color = Color.grey;
	}
	public void ActiveNextBtn() {
		nextCollider.enabled = true;
		nextBtn.color = Color.white;
	}
	public void InactiveNextButton() {
		nextCollider.enabled = false;
		nextBtn.color = Color.grey;
	}
	/// <summary>
	/// Empties and hides every slot up to answerLen; SwapExample relies on these empty labels to
	/// find free slots.
	/// </summary>
	private void ResetExample() {
		for (int i = 0; i < answerLen; i++) {
			isOnClicked[i] = false;
			answerLabel[i].color = normalColor;
			answerLabel[i].text = string.Empty;
			answerSprite[i].spriteName = "btn_select";
			answerCollider[i].enabled = false;
			answerSprite[i].gameObject.SetActive(false);
		}
	}
	private void SwapExample() {
		int rand;
		// Fills slots by retrying: answer[0] takes any random slot and becomes correctIndex, and
		// each later answer redraws until it hits an empty label. E.g. with 3 answers, answer[0]
		// lands in slot 2, answer[1] draws 2, steps i back and retries, then gets 0, and answer[2]
		// ends up in slot 1.
		for (int i = 0; i < dataLoader.questionList[index + qNum].answerLen; i++) {
			if (i == 0) {
				rand = Random.Range(0, dataLoader.questionList[index + qNum].answerLen);
				correctIndex = rand;
				answerLabel[rand].text = dataLoader.questionList[index + qNum].answer[0];
			} else {
				rand = Random.Range(0, dataLoader.questionList[index + qNum].answerLen);
				if (answerLabel[rand].text == string.Empty) {
					answerLabel[rand].text = dataLoader.questionList[index + qNum].answer[i];
				} else {
					i--;
				}
			}
			// Shows and enables slots 0 to count-1; a retry only re-shows the previous slot, and
			// slots beyond this question's count stay hidden.
			answerSprite[i].gameObject.SetActive(true);
			answerCollider[i].enabled = true;
		}
		isTimer = true;
	}
	public void QuestionSetting() {
		// answerLen becomes the largest answer count among this block's questions, so the slots
		// built once fit every question in it.
		for (int i = 0; i < QuestionLenth; i++) {
			if (i == 0) {
				answerLen = dataLoader.questionList[index + i].answerLen;
			} else {
				if (answerLen < dataLoader.questionList[index + i].answerLen) {
					answerLen = dataLoader.questionList[index + i].answerLen;
				}
			}
		}

		answerLabel = new UILabel[answerLen];
		answerSprite = new UISprite[answerLen];
		answerCollider = new BoxCollider[answerLen];
		isOnClicked = new bool[answerLen];

		QuestionLabel.text = QuizDataLoader.instance.questionList[index + qNum].question;
		
		// Slots begin half the question background's width left of its centre, at the parent's y
		// minus the background height minus 7.
		exampleStartX = -QuestionLabel.transform.parent.GetComponent<UISprite>().width/2;
		exampleStartY = QuestionLabel.transform.parent.localPosition.y - 
					QuestionLabel.transform.parent.GetComponent<UISprite>().height - 7;	//7이라는 숫자는 패딩같은거 할려고 넣어준 수

		for (int i = 0; i < answerLen; i++) {
			GameObject item = Instantiate(Item) as GameObject;
			item.transform.parent = Table.transform;
			item.transform.localScale = Vector3.one;
			item.transform.localPosition = Vector3.zero;
			// Each slot sits item height + 9 below the previous one, e.g. height 50 gives y
			// offsets 0, -59 and -118.
			item.transform.localPosition = new Vector3(exampleStartX, exampleStartY -
						(item.GetComponent<UISprite>().height + 9) * i,
						0);
			item.SetActive(true);
			item.name = "Item" + i;
			// Stores the slot number on the item; OnClickAnswerButton and the slot arrays use the
			// same index.
			item.GetComponent<ClickAnswer>().num = i;
			answerSprite[i] = item.GetComponent<UISprite>();
			answerLabel[i] = item.GetComponentInChildren<UILabel>();
			answerCollider[i] = item.GetComponent<BoxCollider>();
			// Moves the collider centre half a width right and half a height down from the item
			// origin.
			answerCollider[i].center = new Vector3(answerSprite[i].width/2, 
													-answerSprite[i].height/2, 
													0);
			// Slots stay hidden and unclickable until SwapExample shows the ones the current
			// question uses.
			answerCollider[i].enabled = false;
			
			
			answerSprite[i].gameObject.SetActive(false);
		}

		numberLabel.text = (qNum + 1) + "/" + QuestionLenth;
		ResetExample();
		SwapExample();
	}
	private void Pause() {
		isActiveQuizBoard = false;
		isTimer = false;
	}
	private void Resume() {
		isActiveQuizBoard = true;
		isTimer = true;
	}
	private void ShowCorrectImage() {
		CorrectImage.SetActive(true);
	}
	private void ShowWrongImage() {
		WrongImage.SetActive(true);
	}
	private void HideImage() {
		CorrectImage.SetActive(false);
		WrongImage.SetActive(false);
	}

	/// <summary>
	/// Hides the popup, sets the result board to depth 1 and opens it with its descriptions
	/// prepared.
	/// </summary>
	public void ShowResultPanel() {
		PopupPanel.alpha = 0;
		ResultManager.instance.ResultBoard.depth = 1;
		ResultManager.instance.OnOpenBoard();
		DescriptionManager.instance.Setting();
	}
}
