/*
 * Routes every UI button: it starts a round, counts taps, opens and closes the shop, exits,
 * reloads the scene and forwards purchases to the Android activity. Most handlers wait 0.1 s
 * through Invoke before acting. The static flags keep their values when Application.LoadLevel
 * reloads "GameScene", which lets a retry or revive skip the start screen. isRetrying is set by
 * showRetry, read once in the next scene's Start and then cleared. isRevive is cleared by
 * UIManager.Start.
 */
using UnityEngine;





public class ButtonManager : MonoBehaviour {
	
	
	public static ButtonManager Instance;
	
	/// <summary>
	/// Set just before the scene reloads and consumed in the next Start, so only the scene that
	/// follows a retry or revive starts play straight away.
	/// </summary>
	public static bool isRetrying;

	
	private static bool isStartTouched;
	
	private static bool isTextRemoved;

	public static bool isRevive;
	
	
	void Awake(){
		
		Instance = this;
	}
	
	
	/// <summary>
	/// Per-round flags are reset here, because static fields are not cleared when the scene
	/// reloads.
	/// </summary>
	void Start () {
	
		isTextRemoved = false;
		
		isStartTouched = false;
		
		if (isRetrying) {
			
			isStartTouched = true;
			
			UIManager.Instance.StartPlayGroup.gameObject.SetActive (false);
			
			onStartBtnTouched();
			
			isRetrying = false;
			
		}
	}
	
	
	void Update () {
		
	}
	
	
	/// <summary>
	/// Taps count only after start, so touches on the start screen add nothing. The first counted
	/// tap in each scene hides the description and the exit and shop buttons, once only, because
	/// isTextRemoved is reset only in Start.
	/// </summary>
	public void onLayerTouched(){
		
		Debug.Log ("========= onLayerTouched =========");
		
		if (isStartTouched) {
			
			UIManager.Instance.addScore();
			
			if(!isTextRemoved){
				
				isTextRemoved = true;
				
				UIManager.Instance.removeDiscription();
				
				DoTweenManager.Instance.btn_exit.gameObject.SetActive(false);
				
				DoTweenManager.Instance.btn_shop.gameObject.SetActive(false);
			}
		}
		
	}
	
	
	public void showGameOver(){
		
		Invoke ("showGameOverReal", 0.1f);
		
	}
	
	void showGameOverReal(){
		
		UIManager.Instance.GameOverUIGroup.gameObject.SetActive (true);

	}
	
	
	public void onStartBtnTouched(){
		
		isStartTouched = true;
		
		Debug.Log ("========= onStartBtnTouched =========");
		
		Invoke ("onStartBtnTouchedReal", 0.1f);
		
	}
	
	/// <summary>
	/// Spawning begins here. FlowerManager.Start has run by the time this delayed call fires, so
	/// its lists and scale are ready.
	/// </summary>
	void onStartBtnTouchedReal(){
		
		DoTweenManager.Instance.UI_ExitAndShopBtnMove ();
		
		FlowerManager.Instance.createFlowerFirstTime ();
		
		UIManager.Instance.StartUIGroup.gameObject.SetActive (false);
		
		UIManager.Instance.text_discription.gameObject.SetActive (true);
	}
	
	
	
	public void onExitBtnTouched(){
		
		Debug.Log ("========= onExitBtnTouched =========");
		
		// Fetches the current Android activity through Unity's UnityPlayer class and calls a Java
		// method on it by name. This works only on an Android build.
		AndroidJavaClass jo=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		
		AndroidJavaObject jo1=jo.GetStatic<AndroidJavaObject>("currentActivity");
		
		jo1.Call("exitGame");
	}
	
	
	
	public void onShopBtnTouched(){
		
		Debug.Log ("========= onShopBtnTouched =========");
		
		Invoke ("ShowShopUI", 0.1f);
		
	}
	
	void ShowShopUI(){
		
		UIManager.Instance.ShopUIGroup.gameObject.SetActive (true);
		
	}
	
	
	
	public void onShopBgTouched(){
		
		Debug.Log ("========= onShopBgTouched =========");
		
		Invoke ("closeShopUI", 0.1f);
		
	}
	
	void closeShopUI(){
		
		UIManager.Instance.ShopUIGroup.gameObject.SetActive (false);
	}
	
	
	public void onHomeBtnTouched(){
		
		Debug.Log ("========= onHomeBtnTouched =========");
		
		Invoke ("showHome", 0.1f);
		
	}
	
	void showHome(){
		
		Application.LoadLevel ("GameScene");
		
	}
	
	
	public void onReviveBtnTouched(){
		
		Debug.Log ("========= onReviveBtnTouched =========");
		
		Invoke ("showRevive", 0.1f);
		
	}
	
	/// <summary>
	/// A revive costs 100 coins. With 250 coins it stores 150, sets isRevive and reloads, and
	/// UIManager.Start then keeps the saved score. With 99 coins it opens the shop and changes
	/// nothing.
	/// </summary>
	void showRevive(){
		int coinNum = DataManager.Instance.getCoinNum ();
		
		if (coinNum < 100) {
			
			UIManager.Instance.ShopUIGroup.gameObject.SetActive (true);
			
		}else{
			
			DataManager.Instance.addCoinNum(-100);
			
			isRevive = true;
			
			showRetry();
		}
	}
	
	
	public void onRetryBtnTouched(){
		
		Debug.Log ("========= onRetryBtnTouched =========");
		
		Invoke ("showRetry", 0.1f);
		
	}
	
	/// <summary>
	/// Reloading the scene destroys and rebuilds every manager, and only the static flags and
	/// PlayerPrefs carry over.
	/// </summary>
	void showRetry(){
		
		isRetrying = true;
		
		Application.LoadLevel ("GameScene");
		
	}
	
	
	
	/// <summary>
	/// The item buttons only call a Java method on the activity; none of them changes the coin
	/// count here. The total changes only through DataManager calls such as those in
	/// AndroidManager.
	/// </summary>
	public void onItem1Touched(){
		
		Debug.Log ("========= onItem1Touched ============");
		
		AndroidJavaClass jo=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		
		AndroidJavaObject jo1=jo.GetStatic<AndroidJavaObject>("currentActivity");
		
		jo1.Call("buyItem4");
		
	}
	
	public void onItem2Touched(){
		
		Debug.Log ("========= onItem2Touched ============");
		
		AndroidJavaClass jo=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		
		AndroidJavaObject jo1=jo.GetStatic<AndroidJavaObject>("currentActivity");
		
		jo1.Call("buyItem50");
		
	}
	
	public void onItem3Touched(){
		AndroidJavaClass jo=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		
		AndroidJavaObject jo1=jo.GetStatic<AndroidJavaObject>("currentActivity");
		
		jo1.Call("buyItem110");
		
	}
	
	public void onItem4Touched(){
		
		AndroidJavaClass jo=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		
		AndroidJavaObject jo1=jo.GetStatic<AndroidJavaObject>("currentActivity");
		
		jo1.Call("buyItem170");
		
	}
	
	public void onItem5Touched(){
		AndroidJavaClass jo=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		
		AndroidJavaObject jo1=jo.GetStatic<AndroidJavaObject>("currentActivity");
		
		jo1.Call("buyItem240");
		
	}


	public void onItem6Touched(){
		AndroidJavaClass jo=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		
		AndroidJavaObject jo1=jo.GetStatic<AndroidJavaObject>("currentActivity");
		
		jo1.Call("buyItem310");
		
	}


	public void onItem7Touched(){
		AndroidJavaClass jo=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		
		AndroidJavaObject jo1=jo.GetStatic<AndroidJavaObject>("currentActivity");
		
		jo1.Call("buyItem400");
		
	}


	public void onItem8Touched(){
		AndroidJavaClass jo=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		
		AndroidJavaObject jo1=jo.GetStatic<AndroidJavaObject>("currentActivity");
		
		jo1.Call("buyItem570");
		
	}


	public void onItem9Touched(){
		AndroidJavaClass jo=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		
		AndroidJavaObject jo1=jo.GetStatic<AndroidJavaObject>("currentActivity");
		
		jo1.Call("buyItem770");
		
	}


	public void onItem10Touched(){
		AndroidJavaClass jo=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		
		AndroidJavaObject jo1=jo.GetStatic<AndroidJavaObject>("currentActivity");
		
		jo1.Call("buyItem1000");
		
	}


	public void onItem11Touched(){
		AndroidJavaClass jo=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		
		AndroidJavaObject jo1=jo.GetStatic<AndroidJavaObject>("currentActivity");
		
		jo1.Call("buyItem1360");
		
	}


	public void onItem12Touched(){
		
		AndroidJavaClass jo=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		
		AndroidJavaObject jo1=jo.GetStatic<AndroidJavaObject>("currentActivity");
		
		jo1.Call("buyItem5000");
		
	}


}
