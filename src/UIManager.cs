/*
 * Holds the UI groups and labels and tracks the live score. It also runs game over: it saves the
 * score, updates the best score and shows the game-over panel with its buttons disabled for one
 * second. Start either restores the saved score after a revive or resets it, and on the very first
 * launch it grants 200 coins.
 */
using UnityEngine;


using UnityEngine.UI;




public class UIManager : MonoBehaviour {
	
	
	public static UIManager Instance;
	
	
	public Transform StartUIGroup;
	
	public Transform StartPlayGroup;
		
	public Transform ShopUIGroup;
	
	public Transform GameUIGroup;

	public Transform GameOverUIGroup;
	
	
	public Text userCoinNum;
	
	public Text userScoreNum;
	
	
	/// <summary>
	/// The live count for this scene, raised by addScore. It is written to PlayerPrefs only at game
	/// over.
	/// </summary>
	public int userScore;
	
	public Text text_timeDown;
	
	public Text text_discription;
	
	public Text text_defen;
	
	public Text  text_thisScore;
	
	public Text text_bestScore;
	
	public Button btn_revive;
	
	public Button btn_retry;
	
	public Button btn_home;



	int time;


	
	void Awake () {
		
		Instance = this;
				
	}
	
	
	
	void Start () {
		
		// After a revive the score saved at game over carries on. Otherwise the stored score is
		// reset to 0 and userScore keeps its fresh-scene value of 0.
		if (!ButtonManager.isRevive) {
			
			DataManager.Instance.resetUserScore ();
		
		}else{
			
			userScore = DataManager.Instance.getUserScore();
			
			ButtonManager.isRevive = false;
		}
		
		
		userScoreNum.text = string.Empty + DataManager.Instance.getUserScore ();
		
		text_timeDown.text = "3000 ms";

		// A missing flag reads as 1, so the 200 starting coins are granted once and the flag is
		// then set to 0.
		if (PlayerPrefs.GetInt ("IsFirstGame_test701", 1) == 1) {
			PlayerPrefs.SetInt ("IsFirstGame_test701", 0);
			PlayerPrefs.SetInt ("CoinNum", 200);
			
		}
		
		refreshShopCoinNum ();
	}



	public void refreshShopCoinNum(){

		userCoinNum.text = string.Empty + DataManager.Instance.getCoinNum ();
	}
	
	
	
	public void removeDiscription(){
		
		text_discription.gameObject.SetActive (false);
		
	}
	
	
	
	
	public void addScore(){
		
		userScore ++;
		
		userScoreNum.text = string.Empty + userScore;
		
	}


	public void startTimeDown(){

			startTimeDownReal ();
	
	}
	
	/// <summary>
	/// The score is saved before userScore is zeroed, so a revive can read it back in the next
	/// scene. The &gt;= means a tie also counts as a best. For example, score 12 against best 10
	/// stores 12 and shows both score labels in red.
	/// </summary>
	void startTimeDownReal(){
		
		Debug.Log ("*********** startTimeDownReal ***********");
		
		DataManager.Instance.setUserScore (userScore);
		
		text_thisScore.text = string.Empty + DataManager.Instance.getUserScore ();
		
		
		int userBestScore = DataManager.Instance.getUserBestScore ();
		
		if (userScore >= userBestScore) {
			
			userBestScore = userScore;
			
			DataManager.Instance.setUserBestScore(userBestScore);
			
			text_defen.color = Color.red;
			
			text_thisScore.color = Color.red;
			
		}else{
			
			text_defen.color = Color.black;
			
			text_thisScore.color = Color.black;
		}
		
		userScore = 0;
		
		
		text_bestScore.text = string.Empty + userBestScore;
		
		
		initGameOverUI ();
	}
	
	
	/// <summary>
	/// The buttons stay disabled for 1 s, so taps made in that first second do nothing.
	/// </summary>
	private void initGameOverUI(){

		GameOverUIGroup.gameObject.SetActive (true);

		btn_home.enabled = false;
		btn_revive.enabled = false;
		btn_retry.enabled = false;

		Invoke ("enableGameOverBtn", 1f);

	}
	
	
	private void enableGameOverBtn(){
		
		btn_home.enabled = true;
		
		btn_revive.enabled = true;
		
		btn_retry.enabled = true; 
		
		
		
	}

	
	
	void Update () {
		
		
	}
}
