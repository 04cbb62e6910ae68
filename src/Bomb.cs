/*
 * Drives a bomb that rises and pulses like a flower and destroys itself 200 px above the top of
 * the screen. Touching it ends the round at once through the same game-over path a flower uses.
 */
using UnityEngine;


using DG.Tweening;




public class Bomb : MonoBehaviour {

	Transform m_transForm;

	private float destroyHeight;
	
	
	void Start () {
		
		destroyHeight = Screen.height + 200;
		
		
		m_transForm = this.transform;
		
		float moveTime =  Random.Range (8f, 13f);
		
		moveTime = 10f;
		
		m_transForm.DOScale (new Vector3 (0.2f, 0.2f, 0f), 1f).SetRelative ().SetLoops (-1, LoopType.Yoyo);
		
		m_transForm.DOMove(new Vector3(0, Screen.height + 500, 0), moveTime, false).SetRelative();
	}
	
	
	void Update () {
		
		if(m_transForm.position.y >= destroyHeight){
			
			Destroy(this.gameObject);
			
		}
	}
	
	
	/// <summary>
	/// Sets the shared flag before ending the round, so a flower that reaches the top afterwards
	/// skips its own startTimeDown call.
	/// </summary>
	public void onBombTouched(){
		
		Flower.isOver = true;
		
		UIManager.Instance.startTimeDown ();
		
	}
}
