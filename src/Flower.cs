using UnityEngine;


using DG.Tweening;




public class Flower : MonoBehaviour {
	
	
	Transform m_transForm;
	
	public static bool isOver;
	
	
	private float yyy1;
	
	private float yyy2;
	
	
	void Start () {
		
		isOver = false;

		
		m_transForm = this.transform;

		

		yyy1 = Screen.height;
		
		yyy2 = Screen.height + 200;
		
		
		float tt1 =  Random.Range (8f, 13f);

		tt1 = 10f;


		m_transForm.DOScale (new Vector3 (0.2f, 0.2f, 0f), 1f).SetRelative ().SetLoops (-1, LoopType.Yoyo);

		m_transForm.DOMove(new Vector3(0, Screen.height + 500, 0), tt1, false).SetRelative();

	}
	
	
	public void onSelfTouched () {
		
		FlowerManager.Instance.createNextFlower ();
		
		Debug.Log ("========= onFlowerTouched =========");
		
		ButtonManager.Instance.onLayerTouched ();
		
		Destroy (this.gameObject);
		
	}
	
	
	void Update () {
		
		
		Vector3 ff1 = m_transForm.position;
		
		if(ff1.y >= yyy1 && !isOver){
			
			isOver = true;
			
			UIManager.Instance.startTimeDown();
			
		}
		
		
		
		
		if(m_transForm.position.y >= yyy2){
			
			Destroy(this.gameObject);
			
		}
	}
}
