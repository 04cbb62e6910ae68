using UnityEngine;


using DG.Tweening;




public class Bomb : MonoBehaviour {

	Transform m_transForm;

	private float yyy2;
	
	
	void Start () {
		
		yyy2 = Screen.height + 200;
		
		
		m_transForm = this.transform;
		
		float tt1 =  Random.Range (8f, 13f);
		
		tt1 = 10f;
		
		m_transForm.DOScale (new Vector3 (0.2f, 0.2f, 0f), 1f).SetRelative ().SetLoops (-1, LoopType.Yoyo);
		
		m_transForm.DOMove(new Vector3(0, Screen.height + 500, 0), tt1, false).SetRelative();
	}
	
	
	void Update () {
		
		if(m_transForm.position.y >= yyy2){
			
			Destroy(this.gameObject);
			
		}
	}
	
	
	public void onBombTouched(){
		
		Flower.isOver = true;
		
		UIManager.Instance.startTimeDown ();
		
	}
}
