using UnityEngine;

/// <summary>
/// Each method only activates its popup; PopUp deactivates it after its animation.
/// </summary>
public class PopMessages : MonoBehaviour {
	//Getting the instance of PopMessage class
	public static PopMessages instance {
		get;
		private set;
	}

	//Get all the gameObject with pop up images
	public GameObject goalShow;
	public GameObject CGoal3;
	public GameObject CGoal5;
	public GameObject missShot;
	public GameObject pole;
	public GameObject saved;
	public GameObject skillShot;
	public GameObject close;


	void Awake(){
		instance = this;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void goalStraight(){
		//FLICK MEANS ACHIVED STRAIGH GOAL
		goalShow.SetActive (true);
	}
	public void consective3(){
		//FLICK MEANS 3 consecuive GOAL
		CGoal3.SetActive (true);
	}
	public void consective5(){
		//FLICK MEANS 5 consecuive GOAL
		CGoal5.SetActive (true);
	}

	public void skillGoalShot(){
		//FLICK MEANS Skill Shot goal
		skillShot.SetActive (true);
	}

	public void missShotByPlayer(){
		//Miss your shot by player
		missShot.SetActive (true);
	}

	public void savedByKeeper(){
		//Miss your shot GOAL KEEPER SAVED THE SHOT
		saved.SetActive (true);
	}

	public void poleHit(){
		//ball hits the pole
		pole.SetActive (true);
	}

	public void closeToGoal(){
		//FLICK MEANS ball hit the goal post
		close.SetActive (true);
	}


}
