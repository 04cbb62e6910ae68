/*
 * Moves one tappable flower: it pulses, rises 500 px past the screen height over 10 s and destroys
 * itself once 200 px above the top. The static isOver flag is shared by every flower and bomb, so
 * only the first one to end the round triggers game over.
 */
using UnityEngine;


using DG.Tweening;




public class Flower : MonoBehaviour {
	
	
	Transform m_transForm;
	
	public static bool isOver;
	
	
	private float overHeight;
	
	private float destroyHeight;
	
	
	void Start () {
		
		// Each new flower clears the shared flag when it starts.
		isOver = false;

		
		m_transForm = this.transform;

		

		overHeight = Screen.height;
		
		destroyHeight = Screen.height + 200;
		
		
		float moveTime =  Random.Range (8f, 13f);

		moveTime = 10f;


		m_transForm.DOScale (new Vector3 (0.2f, 0.2f, 0f), 1f).SetRelative ().SetLoops (-1, LoopType.Yoyo);

		m_transForm.DOMove(new Vector3(0, Screen.height + 500, 0), moveTime, false).SetRelative();

	}
	
	
	/// <summary>
	/// The next flower is queued before this one is destroyed, and the tap is then scored through
	/// ButtonManager.
	/// </summary>
	public void onSelfTouched () {
		
		FlowerManager.Instance.createNextFlower ();
		
		Debug.Log ("========= onFlowerTouched =========");
		
		ButtonManager.Instance.onLayerTouched ();
		
		Destroy (this.gameObject);
		
	}
	
	
	void Update () {
		
		
		// The !isOver check makes only the first flower to cross the top call startTimeDown.
		if(m_transForm.position.y >= overHeight && !isOver){
			
			isOver = true;
			
			UIManager.Instance.startTimeDown();
			
		}
		
		
		
		
		if(m_transForm.position.y >= destroyHeight){
			
			Destroy(this.gameObject);
			
		}
	}
}
