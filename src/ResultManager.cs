/*
 * Builds the quiz result list. On start and on each open, it reads the question count and language
 * offset from the quiz data loader and sizes the scroll panel's clip area. It then fills a table
 * with one row per question, each showing a correct or wrong mark and the question text. A second
 * board is shown or hidden by setting its alpha, and the flag records which.
 */
using UnityEngine;

public class ResultManager : MonoBehaviour {

	public UIPanel ResultBoard;
	public UIPanel KimWordBoard;

	public GameObject Table;
	public GameObject Item;

	private QuizDataLoader dataLoader;
	private int QuestionLenth;
	private int index;

	public UIPanel panel;
	public UISprite board;
	public UISprite confirmBtn;

	public bool isKimWordBoardActive;

    private static ResultManager _instance;
    public static ResultManager instance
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
        // Other scripts reach this component through the static instance.
        _instance = this;
    }

	public void OnOpenKimWordBard()
	{
		isKimWordBoardActive = true;
		KimWordBoard.alpha = 1f;
	}
	public void OnCloseKimWordBoard()
	{
		isKimWordBoardActive = false;
		KimWordBoard.alpha = 0f;
	}

	public void OnOpenBoard()
	{
		// Re-reads the data and rebuilds the rows before showing the board.
		Init ();
		ResultBoard.alpha = 1f;
	}

	public void OnClickDescriptionButton(int clickNum)
	{
		DescriptionManager.instance.OnOpenDescriptionBoard(clickNum);
	}
	// Use this for initialization
	void Start () {
		Init ();
    }
	void Init()
	{
		dataLoader = QuizDataLoader.instance;
		QuestionLenth = dataLoader.QuestionLength;
		// The question list holds each language's block in turn. With order 2 and 10 questions,
		// the rows read entries 20 to 29.
		index = dataLoader.ReturnLauguageOrder () * QuestionLenth;
		ResultSetting ();
	}

	public void ResultSetting()
	{
		// With a board height of 1000 and a button height of 100, the clip height is
		// 1000-84-32-61-100 = 723.
		int panelPos = board.height - ReturnCaluculationValue (84) - ReturnCaluculationValue (32) - ReturnCaluculationValue (61) - confirmBtn.height;;
		panel.clipRange = new Vector4(0, 0, board.width, panelPos);

		// Rows from an earlier open are removed, so each question is listed once.
		for(int i = 0; i < Table.transform.childCount; i++)
			Destroy (Table.transform.GetChild (i).gameObject);
		for(int i = 0; i < QuestionLenth; i++)
		{
			GameObject _obj = Instantiate (Item) as GameObject;
			_obj.transform.parent = Table.transform;
			_obj.transform.localScale = Vector3.one;
			_obj.transform.localPosition = Vector3.zero;
			// Rows step down 200 units from y=140, so row 2 sits at -260.
			_obj.transform.localPosition = new Vector3 (0, _obj.transform.localPosition.y + 140 - 200 * i, _obj.transform.localPosition.z);
			_obj.SetActive (true);
			_obj.name = "ResultItem" + i;

			UISprite image = _obj.transform.FindChild("Image").GetComponent<UISprite> ();

			if (QuizManager.instance.isCorrect [i])
				image.spriteName = "img_O";
			else
				image.spriteName = "img_X";

			UILabel label = _obj.transform.FindChild ("Label").GetComponent<UILabel> ();
			label.text = QuizDataLoader.instance.questionList [index + i].question;
			// Gives the row's description button the question's position within the current
			// language block.
			_obj.GetComponentInChildren<ClickDescription> ().num = i;
			_obj.SetActive (true);
		}

	}
	int ReturnCaluculationValue(int i)
	{
		
		// Scales by 720/720, so 84 returns 84.
		return (int)(i * 720f / 720f);
	}
	
}
