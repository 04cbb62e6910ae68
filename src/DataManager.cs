/*
 * Stores the coin total, the current score and the best score in PlayerPrefs, so they outlive
 * scene reloads and restarts. Other managers reach it through the static Instance, which is set in
 * Awake.
 */
using UnityEngine;





public class DataManager : MonoBehaviour {
	
	
	public static DataManager Instance;
	
	

	void Awake(){
		
		Instance = this;
	}
	
	
	void Start () {
		
	}
	
	
	void Update () {
	
	}
	
	
	/// <summary>
	/// Returns 0 when the key has never been written, because that is the GetInt default.
	/// </summary>
	public int getCoinNum(){
		
		return PlayerPrefs.GetInt ("CoinNum");
		
	}
	
	
	/// <summary>
	/// A negative num subtracts, as a revive does with -100. The value is saved to disk at once.
	/// </summary>
	public void addCoinNum(int num){
		
		int coinNum = getCoinNum ();
		
		PlayerPrefs.SetInt ("CoinNum", coinNum + num);
		
		PlayerPrefs.Save ();
		
	}
	
	
	
	
	public int getUserScore(){
		
		return PlayerPrefs.GetInt ("UserScore", 0);
		
	}
	
	public void addUserScore(int num){
		
		int scoreNum = getUserScore ();
		
		PlayerPrefs.SetInt ("UserScore", scoreNum + num);

	}
	
	public void setUserScore(int num){
		
		PlayerPrefs.SetInt ("UserScore", num);
		
		PlayerPrefs.Save ();
		
	}

	/// <summary>
	/// UIManager.Start calls this on every scene load that is not a revive.
	/// </summary>
	public void resetUserScore(){
		
		setUserScore (0);
		
	}
	
	public int getUserBestScore(){
		
		return PlayerPrefs.GetInt ("UserBestScore", 0);
	}
	
	public void setUserBestScore(int num){
		
		PlayerPrefs.SetInt ("UserBestScore", num);
		
		PlayerPrefs.Save ();
		
	}
	

}
