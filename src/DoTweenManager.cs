/*
 * Runs the menu and HUD tweens with DOTween: the start button's looping pulse, the score panel
 * sliding toward the top and the floating "+ N" coin text. Start caches the coin text's resting
 * position, and removeCoinText returns the text there after each float.
 */
using UnityEngine;


using UnityEngine.UI;

using DG.Tweening;




public class DoTweenManager : MonoBehaviour {
	

	public static DoTweenManager Instance;



	public Transform btn_start;
	
	public Transform btn_exit;
	
	public Transform btn_shop;


	public Transform scoreUI;



	public Text buyCoinNumText;

	private Vector3 coinTextPosition;




	void Awake(){
		
		Instance = this;
	}
	
	
	void Start () {
		
		UI_StartBtnMove ();


		// Must be captured before any shopCoinTextMove tween runs, or the reset position would be
		// mid-flight.
		coinTextPosition = buyCoinNumText.transform.position;


	}
	
	
	void UI_StartBtnMove(){
		
		btn_start.DOScale (new Vector3 (0.1f, 0.1f, 0f), 1f).SetRelative ().SetLoops (-1, LoopType.Yoyo);
		
	}
	
	/// <summary>
	/// The relative offset is Screen.height - y - margin, so the panel ends at margin pixels below
	/// the top wherever it started. For example, with height 1920 and y 900 it moves by 870 and
	/// ends at 1770.
	/// </summary>
	public void UI_ExitAndShopBtnMove(){

		if (Screen.height > 1000) {

			scoreUI.DOMove(new Vector3(0f, Screen.height - scoreUI.position.y - 150f, 0f), 0.75f, false).SetRelative ().SetEase (Ease.OutBack);
			
		}else{

			scoreUI.DOMove(new Vector3(0f, Screen.height - scoreUI.position.y - 75f, 0f), 0.75f, false).SetRelative ().SetEase (Ease.OutBack);
			
		}
		
		
		
		UIManager.Instance.StartPlayGroup.gameObject.SetActive (false);
		
	}
	
	
	
	
	public void shopCoinTextMove(int num){
		
		buyCoinNumText.gameObject.SetActive (true);

		buyCoinNumText.text = "+ " + num;

		
		buyCoinNumText.gameObject.SetActive (true);

		// Tweens to an absolute y 20 px below the top. When it completes, the text is hidden and
		// moved back, ready for the next purchase.
		buyCoinNumText.transform.DOMoveY (Screen.height - 20 , 0.5f, false).OnComplete(removeCoinText);

		
	}
	
	
	void removeCoinText(){
		
		buyCoinNumText.gameObject.SetActive (false);


		buyCoinNumText.transform.position = coinTextPosition;

	}
	



	void Update () {
		
	}
}
