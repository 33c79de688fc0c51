using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reads the finger swipe into SwipeAxis and turns it into an impulse, a sideways curl and a
/// downward dip on the ball.
/// </summary>
public class GetMouseAxis : MonoBehaviour {
	private Vector3 targetDir;
	public float thrust; 
	public Rigidbody rb;
	public float ballRandomX;
	public Vector3 goalPoint;
	public Vector3 ballPont;
	public Rigidbody camera;
	public Rigidbody player;
	
	//For Swipe
	public Vector3[] SwipeAxis = new Vector3[200];
	public Vector3 SwipeSpeed;
	public float SwipeTime = 0.1f;
	public Vector3 minXYZForce;
	public Vector3 maxXYZForce;
	public float StartTime;
	public float EndTime;
	
	
	//UI_Text
	public string count;
	public Text countText;
	public Text axisText;
	public Text Lifes;
	public Text Score;
	public Text GoalIndicator;
	public Text timeText;
	
	//////PRIVATE///////////////////////
	
	bool axisEnable;
	private bool ShootEnable;
	
	public int counter = 0;
	
	private int playerLife;
	
	//PlayerLife count
	private int tCount;
	private int playerLifeCount;
	
	/////////////////PUBLIC/////////////////
	//True when get touch phase 'begin'
	public bool getAxis;
	
	//Touch Reset Vector3 On one time using
	public bool hitOnce;
	
	///True when get your swipe on screen
	public bool swipeEnable;
	
	//Enable/Disable Curl ball
	public bool CountSumOfX;
	public float CurlPower;
	
	
	//Enable/Disable dip
	public bool DipED;
	private float dipForce;
	public Vector2 minMaxdipPower;
	public Vector2 minMaxCurlPower;
	
	//For shot Trajectory
	public bool shootApplied;
	private float dipTime;
	private float timeC;
	public float timeCount;
	
	
	//For Reseting the Position with SLOMO view
	private float timeT;
	
	public Vector3 Force_XYZ = Vector3.zero;

	//Creating the instance of GetMouseAxis class
	public static GetMouseAxis instance {
		get;
		private set;
	}
	// Use this for initialization
	
	void Awake(){
		instance = this;
	}

	void Start () {
		//Setting The UI_COUNT
		setCount ();
		hitOnce = true;
		getAxis = false;
		
		Force_XYZ = Vector3.zero;
		
		//This will reset all values to default
		
		rb.drag = 50000;
		
		rb.mass = 50000;
		
		rb.angularDrag = 50000;
		
		dipForce = 0;
		
		CurlPower = 0;
		
		shootApplied = false;

		//Rest Arcade and Time mode if not  
		GUI_Manager.instance.resetArcadeTimeMode ();
		ResetPositions ();
		
		axisEnable = true;
		
	}
	
	void Update(){
		//if arcade or timemode is true
		//timecouter is still more than zero
		//Change time text
		if (GUI_Manager.instance.timeModeEnable ()) {
			// Countdown stops once timeCount falls below 1, so the display halts near 1 instead
			// of going negative.
			if (timeCount >= 1) {			
				//If true decrese time
				timeCount -= Time.deltaTime;
				timeText.text = " " + timeCount.ToString ("F2");
			}
		}
	}
	
	
	/// <summary>
	/// Called only when the swipe has more than 5 samples, so counter/4 and counter-1 index stored
	/// points.
	/// </summary>
	void ShootinitialForce(){
		axisEnable = false;
		BallCollisionWithCourt.instance.reset ();
		Dives.instance.getBallPosition (true);
		PlayerPrefs.SetInt("playerLifeCount" , 1);
		SwipeTime = (EndTime - StartTime);
		count = thrust.ToString ();
		setCount ();
		
		// Horizontal aim uses the first quarter of the swipe; height uses the whole swipe. With
		// counter 20, x uses samples 0 and 5, y uses 0 and 19.
		targetDir = new Vector3(SwipeAxis[counter/4].x - SwipeAxis[0].x, SwipeAxis[counter-1].y - SwipeAxis[0].y,0);
		
		//Speed Normalized
		thrust = targetDir.y / SwipeTime;
		
		
		//Ball's force when axis has greater Curl.x value also Speed normalized as Speed is normalized
		if (thrust < 0) {
			thrust *= -1;
		}
		// Height is scaled to percent of screen height so the force matches across resolutions.
		targetDir = new Vector3 (targetDir.x, ((targetDir.y * 100) / Screen.height), targetDir.y / 2);
		Debug.Log (targetDir.y+"Y_FORCE");
		//Restricing X,Y,Z Backs axis using statemnt
		Force_XYZ = new Vector3 (Mathf.Clamp (targetDir.x , minXYZForce.x , maxXYZForce.x)  , Mathf.Clamp ((targetDir.y) , minXYZForce.y , maxXYZForce.y), Mathf.Clamp (targetDir.z * thrust , minXYZForce.z , maxXYZForce.z) );
		
		Debug.Log ("FORCE INITIAL ::" + Force_XYZ);
		// hitOnce keeps a second release from adding another impulse before ResetPositions.
		if (hitOnce) {
			
			//Ball's initial drag , mass , angularDrag
			//These varibles will down as soon as guesture is detected
			
			rb.drag = 0;
			rb.mass = 1;
			rb.angularDrag = 0.5f;
			
			//ShootingSound
			soundManager.instance.play ();
			shootApplied = true;
			//Apply initial force to ball
			rb.AddForce (Force_XYZ, ForceMode.Impulse);
			hitOnce = false;
		}
		
		
		//################IMPORTANT####################            
		
		//Swipe AXIS is swipeEnable
		
		swipeEnable = true;
		
		//Applying Curl to ball
		//With some mathematic statements logics using a Vector3 axis with xyz coordinates the ball 
		//is drfted in air (Or bend).
		int quarter = counter/4;
		
		// Curl is how much the later part of the swipe bends sideways against the first quarter,
		// divided by 1.5 and clamped.
		if (quarter < counter){
			float firstQuarterX = SwipeAxis [counter / 4].x - SwipeAxis [0].x;			
			float restX = SwipeAxis [counter - 1].x - SwipeAxis [counter / 4].x;			
			CurlPower = restX - firstQuarterX;
			//60/40 error in game
			CurlPower = CurlPower/1.5f;
			
			//give max and min value of curl to ball
			CurlPower = Mathf.Clamp(CurlPower , minMaxCurlPower.x , minMaxCurlPower.y);
			
		}
		//Ball dip control
		//0.2f is used in dipForceY onlyIf DipForceY is lesser than 1 this is only for low initial force of dip
		//otherwise very high force will be applied
		if (Mathf.Abs(CurlPower)/250 >=1 && !hitOnce) {
			dipForce = Force_XYZ.y * (Mathf.Abs(CurlPower)/250);
		} else {
			dipForce = Force_XYZ.y * 1.2f;
		}
		
		
		
		dipForce = Mathf.Clamp(dipForce , minMaxdipPower.x , minMaxdipPower.y);
		
		
	}
	
	void FixedUpdate () {
		
		if (GUI_Manager.instance.activateShooting == true) {
			//Mouse Axis Shoow on UI_Text		
			showAxis ();
			
			//Create array of vector3:swipeAxis  that store every position of finger the screen
			if (Input.touchCount > 0) {
				Force_XYZ = new Vector3 (Input.touches [0].position.x, Input.touches [0].position.y, Input.touches [0].position.y);
				//Initial steps As soon as the touch began
				//Reset These Values Only once
				if (Input.touches [0].phase == TouchPhase.Began) {						
			
					getAxis = true;
			
			
					StartTime = Time.time;
			
			
			
				}
		
				//Save touch axises in an array only if array size is lesser than 200
				if (getAxis) {
					// Only the first 200 samples are stored, matching the SwipeAxis length.
					if (counter < 200) {
						Force_XYZ = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.y);
				
						SwipeAxis [counter] = Force_XYZ;				
						counter++;
					}
			
				}
		
		
				//If counter is greater than 5
				if (Input.touches [0].phase == TouchPhase.Ended) {
					EndTime = Time.time;
					getAxis = false;
			
					//Calling Shoot method: IF counter is greater than 5 and the ball is not kicked yet
					if (counter > 5 && hitOnce)
						ShootinitialForce ();
					else { 
						clearArray ();
					}
			
			
				}
			}
			

			
			
			//after swipe the Ball path is controlled via the code written below with CurlPower

			if (swipeEnable ) {

				// Curl is pushed each physics step while SwipeTime, counting down from the swipe
				// duration, is above 0.2 seconds.
				if(SwipeTime > 0.2)
				{
				SwipeTime-= Time.deltaTime;
				rb.AddForce (CurlPower, 0, 0);		
				CountSumOfX = false;
				}

			}
		
		
		
		
		
			//Dip Control 
			//If ball is Shot enable
			DipED = BallCollisionWithCourt.instance.DisableDip();

			if (DipED == true) {

				rb.AddForce (0, -dipForce, 0);
		
			}		
			//If you get stuck or bored , the Jump button can help you , setting all parameters to default
			if (Input.GetButtonUp ("Jump")) {
				ResetPositions ();
			}	
		
			//Reset positions after a specived time
			//Call ResetPosition()
			if (shootApplied) {
			
			
				timeT += Time.deltaTime;
				// Ball and keeper are reset 4 seconds after a shot.
				if (timeT >= 4) {
					ResetPositions ();
					timeT = 0;
				}
			
			}
		}
			
	}
	
	//Method that update UI_TEXT
	void setCount(){
	}
	
	void showAxis(){
		//Change on UI_TEXT
		Lifes.text = "Life " + BallCollisionWithCourt.instance.lifeCount;
		Score.text = "Goal " + BallCollisionWithCourt.instance.Goals();
	}

	//Set's swipeEnable Value To false
	void SwipeDisable(){
		swipeEnable = false;
	}
	
	//Clear swipeAxis array using loop [ i < counter ]
	public void clearArray(){
		for (int i = 0 ; i < counter; i++) {
			Force_XYZ = Vector3.zero;
			SwipeAxis [i] = Force_XYZ;
		}
		counter = 0;
	}
	
	//This method provides applying ball into initial position with all methods
	//IN here all parameter are reset to initial/defaults
	public void ResetPositions(){
		
		
		
		rb.drag = 50000;
		
		rb.mass = 50000;
		
		rb.angularDrag = 50000;
		
		//Set's up ball and camera new initial values
		Vector3 pos = new Vector3 (Random.Range(-60.0f, 60.0f), 0, Random.Range(-100.0f, 100.0f));


		rb.transform.position = new Vector3 (pos.x, 1.8f, pos.z);
		rb.transform.localEulerAngles = new Vector3 (0, 0, 0);
		
		camera.transform.position = new Vector3 (pos.x, 26, pos.z);
		
		//Goal Disclamer rese
		GoalIndicator.text = " ";
		
		//Reset Time
		timeT = 0;
		hitOnce = true;
		DipED = true;
		SwipeDisable ();
		Force_XYZ = Vector3.zero;
		dipForce = 0;
		CurlPower = 0;
		
		Force_XYZ = Vector3.zero;
		shootApplied = false;
		getAxis = false;
		
		staticPlayers.instance.staticPlayerPos ();
		
		
		BallCollisionWithCourt.instance.shootApplied (shootApplied);
		BallCollisionWithCourt.instance.bonusTime = false;
		BallCollisionWithCourt.instance.checkOnce = false;
		BallCollisionWithCourt.instance.DipDisable = true;
		Dives.instance.getBallPosition (false);
		Dives.instance.diveEnable = true;
		Dives.instance.playerReset = false;
		Dives.instance.timeT2 = 0;
		Dives.instance.resetPlayerPositions ();

		
		clearArray ();

		//Start Whistle Sounds after every reset
		soundManager.instance.whistlePlay ();
		
		
		
		Vector3 start = rb.transform.position;
		Vector3 end = rb.transform.position + (((rb.transform.position - Dives.instance.player.transform.position).normalized)*100); 
		
		Debug.DrawLine (start, end, Color.red, Mathf.Infinity);
		
		

	}
}
