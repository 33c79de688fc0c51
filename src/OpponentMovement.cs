using UnityEngine;

/// <summary>
/// Debug keyboard control of keeper dives via animator integers; each dive is reset to idle after a
/// delay.
/// </summary>
public class OpponentMovement : MonoBehaviour {
	//For TimeCounter
	float timeMove;
	
	//Getting the instance of OppenetMovement class
	public static OpponentMovement instance{
		get;
		private set;
	}
	
	//For initializing and Animator 
	private Animator anim ;
	
	//For Rigidbody
	public Rigidbody rb;
	public Rigidbody ball;
	
	//refrence to goalkeeper Player
	public GameObject player;
	
	//Initialising the Transform variable to change
	Transform change ;
	
	Vector3 playerInitailPositions;
	
	//For MovementSpeed
	public int movementSpeed;
	
	//For Checking Moving Right or Left
	bool moveRight ;
	bool moveLeft;
	
	bool PositionEnable;
	
	//Initialising Vector3 variable
	public Vector3 StartPos = Vector3.zero;
	public Vector3 EndPos = Vector3.zero;



	
	// Use this for initialization
	void Awake(){
		instance = this;
	}
	
	void Start () {
		
		
		//Getting Animator from GameObject HM
		anim = GetComponent<Animator> ();
		
		//SetSpeed on Defalut
		movementSpeed = 10;
		
		//Set animator integer to 0
		anim.SetInteger ("GoalKeeperState", 0);
		
		
		playerInitailPositions = transform.position;
		
	}
	
	
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyUp(KeyCode.LeftArrow)) {
			//Method for rightAbove
			rightAbove ();
		}
		
		if(Input.GetKeyUp(KeyCode.RightArrow)) {
			//Method for leftAbove
			leftAbove();
		}
		
		if(Input.GetKeyUp(KeyCode.Keypad2)) {
			//Method for rightBelow
			rightBelow();
		}
		
		if(Input.GetKeyUp(KeyCode.Keypad1)) {
			//Method for leftBelow
			leftBelow();
		}
		
		if(Input.GetKeyUp(KeyCode.DownArrow)) {
			frontDown();
		}
		
		if(Input.GetKeyUp(KeyCode.Keypad4)) {
			moveLeft1();
		}
		
		if(Input.GetKeyUp(KeyCode.Keypad6)) {
			moveRight1();
		}
	}
	
	
	
	
	
	////////Methods for Diving Functions///////////
	public void rightAbove(){
		// State 1 is played for 0.5 s, then GoalKeeperStatefun returns it to 0.
		anim.SetInteger ("GoalKeeperState", 1);
		
		//invoke the method GoalKeeperStatefun after 0.5 sec
		Invoke("GoalKeeperStatefun", 0.5f);
		}
		
		public void leftAbove(){
			anim.SetInteger ("GoalKeeperState", 2);    
			
			//invoke the method GoalKeeperStatefun after 0.5 sec
			Invoke("GoalKeeperStatefun", 0.5f);
		}
		public void rightBelow(){
			// Low dives use the DiveBelow parameter, whose idle value is 10, not 0.
			anim.SetInteger ("DiveBelow", 11);
			//invoke the method GoalKeeperState after 0.5 sec
			Invoke("GoalKeeperState", 0.5f);

		}
		public void leftBelow(){
			anim.SetInteger ("DiveBelow",12);
			//invoke the method after 0.5 sec
			Invoke("GoalKeeperState", 0.5f);

	}
	
	
	public void frontDown(){
		Debug.Log ("Front Dive");
		anim.SetInteger ("GoalKeeperState",4);
		// The front dive resets sooner, after 0.4 s.
		Invoke("GoalKeeperStatefun", 0.4f);
		
	}
	
	public void moveRight1(){
		anim.SetInteger ("GoalKeeperState" , 5);
		Invoke("GoalKeeperStatefun", 0.5f);
	}
	
	public void moveLeft1(){
		anim.SetInteger ("GoalKeeperState" , 6);
		Invoke("GoalKeeperStatefun", 0.5f);
	}
	
	//Method for goalkeeper state
	
	public void GoalKeeperStatefun(){
		anim.SetInteger ("GoalKeeperState",0);
	}
	
	public void GoalKeeperState(){
		anim.SetInteger ("DiveBelow",10);
	}
}
