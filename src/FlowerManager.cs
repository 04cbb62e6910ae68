/*
 * Spawns flowers and bombs at the spawn points listed in flowerFacArray. createFlowerFirstTime
 * schedules one spawn per point, and each tapped flower calls createNextFlower for a replacement.
 * The random picks avoid the point used last, kept in indexPre. On screens taller than 1000 px,
 * spawned objects are scaled to 1.5.
 */
using UnityEngine;

using System.Collections;





public class FlowerManager : MonoBehaviour {
	
	
	public static FlowerManager Instance;
	
	public GameObject flowerPrefab;
	
	public GameObject bombPrefab;
	
	public GameObject[] flowerFacArray;

	
	private GameObject flower;
	
	private GameObject bomb;
	
	private int index;
	
	private int indexPre;



	private Vector3 flowerScale;


	
	private ArrayList flowerArray1;
	
	private ArrayList flowerArray2;
	
	private ArrayList flowerArray3;
	
	private ArrayList flowerArray4;
	
	private ArrayList flowerArray5;
	
	private ArrayList flowerArray6;


	
	void Awake(){
		
		Instance = this;
	}
	
	
	void Start () {
		
		flowerArray1 = new ArrayList ();
		
		flowerArray2 = new ArrayList ();
		
		flowerArray3 = new ArrayList ();
		
		flowerArray4 = new ArrayList ();
		
		flowerArray5 = new ArrayList ();
		
		flowerArray6 = new ArrayList ();
		
		
		index = 0;
		
		indexPre = 0;


		flowerScale = new Vector3 (1.5f, 1.5f, 0f);

	}
	
	
	/// <summary>
	/// Always spawns one replacement. From score 20, a roll of 1 in 0..20 adds one more, a chance
	/// of 1 in 21. From score 50, a second independent roll can add another.
	/// </summary>
	public void createNextFlower(){
		
		
		createFlowerWithIndex ();
		
		
		if(UIManager.Instance.userScore >= 20){
			
			int extraRoll = Random.Range(0, 21);
			
			if(extraRoll == 1){
				
				createFlowerWithIndex();
				
			}
		}


		if(UIManager.Instance.userScore >= 50){
			
			int extraRoll = Random.Range(0, 21);
			
			if(extraRoll == 1){
				
				createFlowerWithIndex();
				
			}
		}
	}
	
	
	/// <summary>
	/// Schedules one delayed spawn for each entry in flowerFacArray, each 0.5 to 3 s away. The
	/// spawn positions are still picked at random.
	/// </summary>
	public void createFlowerFirstTime () {
		
		for (int i = 0 ; i < flowerFacArray.Length; i ++) {
			
			float randTime = Random.Range (0.5f, 3f);
			
			Invoke( "createFlowerWithIndex", randTime );
		}
		
	}
	
	
	/// <summary>
	/// Random.Range(0, 7) yields 0..6. A repeat of the last point is bumped by one, and 7 wraps to
	/// 0. Because indexPre is always 0..5, a roll of 6 is never bumped, so a bomb comes with chance
	/// 1/7. When indexPre is 5, a roll of 5 also becomes 6, giving 2/7. Points 0..5 are used, so
	/// flowerFacArray needs at least six entries.
	/// </summary>
	void createFlowerWithIndex () {
		
		index = Random.Range (0, 7);
		
		
		if (index == indexPre) {
			
			index ++;
			
			if (index == 7) {
				
				index = 0;
				
			}
		}
		
		
		
		// A bomb never replaces a flower: after placing the bomb, the method calls itself to spawn
		// a flower, and it can chain again if that roll is also 6.
		if (index >= 6) {
			
			int bombIndex = Random.Range(0, 6);
			
			if(bombIndex == indexPre){
				
				bombIndex ++;
				
				if(bombIndex == 6){
					
					bombIndex = 0;
				}
				
			}
			
			bomb = Instantiate (bombPrefab, flowerFacArray [bombIndex].transform.position, flowerFacArray [bombIndex].transform.rotation) as GameObject;
			
			bomb.transform.parent = this.transform;


			if(Screen.height > 1000){
				
				bomb.transform.localScale = flowerScale;
			}
			

			// Recording the bomb's point makes the follow-up flower avoid the spot the bomb just
			// took.
			indexPre = bombIndex;
			
			
			createFlowerWithIndex();
			
			
		}else{
			
			flower = Instantiate (flowerPrefab, flowerFacArray [index].transform.position, flowerFacArray [index].transform.rotation) as GameObject;
			
			flower.transform.parent = this.transform;
			
			
			if(Screen.height > 1000){
				
				flower.transform.localScale = flowerScale;
			}

			
			indexPre = index;
		}
		
	}
	
	
	void createFlower () {
		
		for (int i = 0 ; i < flowerFacArray.Length; i ++) {
			
			flower = Instantiate (flowerPrefab, flowerFacArray [i].transform.position, flowerFacArray [i].transform.rotation) as GameObject;
			
			flower.transform.parent = this.transform;
			
		}
		
	}
	
	
	
	void Update () {
		
		
	}
}
