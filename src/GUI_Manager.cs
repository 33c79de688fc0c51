/*
 * Drives the game's menus and HUD as a singleton. Button handlers switch panels on and off, set
 * one of the mode flags arcade, timeMode or practiceMode, and set Time.timeScale. Other scripts
 * reach it through the static instance and read activateShooting to decide whether swipes count as
 * shots. Each frame, Update shows or hides ads from the static gameAd flag, keeps time frozen
 * while the pause panel is showing, handles the Escape key according to the current state, and
 * turns shooting back on two seconds after resume. Best scores and the streak are read from
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUI_Manager : MonoBehaviour {
	
	public GameObject goal;
	public GameObject life;
	public GameObject time;
	
	public Text topScoreArcade;
	public Text topScoreTime;
	
	public Text ScoreonGameOver;
	public Text GOverHighscore;
	public Text GOMode;
	public Text streaks;
	
	public Button gotomain;
	public GameObject buttonSoundOff;
	public GameObject pauseButton;
	public GameObject instructionButton;
	
	public GameObject image1;
	public GameObject image2;
	public GameObject image3;
	public GameObject instructions;
	/// <summary>
	/// Which instruction image is showing, from 1 to 3; nextInstruction closes the instructions
	/// when it reaches 4 and sets it back to 1.
	/// </summary>
	private int countNextImage;
	
	/////////////PANELS and MODES/////////////////////////////
	public GameObject MainMenu;
	public GameObject GameModes;
	public GameObject HighScore;
	public GameObject pausePanel;
	public GameObject GOver;
	public GameObject Quit;
	/////////////////////////////////////////////////////////
	
	/////////////////Bools///////////////////////
	public bool activateShooting = false;
	/// <summary>
	/// Each mode entry method (Level01, Arcade, TimeMode) sets one of these three and clears the
	/// other two, and GotoMainPanel clears all three.
	/// </summary>
	public bool arcade; 
	public bool timeMode;
	public bool practiceMode;
	public bool paused; 
	/// <summary>
	/// True while the main menu is the current screen. Escape uses it to choose the quit dialog,
	/// and closing the instructions uses it to decide whether shooting resumes.
	/// </summary>
	public bool menuCheck ;
	public bool highscore;
	
	/// <summary>
	/// True while the instruction images are open; set by Ibutton and cleared when they close.
	/// </summary>
	public bool instrucCheck;
	
	/// <summary>
	/// Set by resume to start the two-second delay in Update before shooting is allowed again.
	/// </summary>
	public bool resumeEnable;
	
	public bool showadOnce;
	////////////////////////////////////////////////
	
	////////////////float////////////
	public float timeT;
	///////////////////////////////
	
	/////////////private///////////////////
	private int GC_score ;
	/////////////////////////////////////
	
	
	//////PUBLIC/////////////////////////////////
	public bool adsInter=true;
	/// <summary>
	/// Static switch read every frame in Update. True keeps the banner showing; false hides it and
	/// re-arms adsInter, so the next switch back to true shows one interstitial.
	/// </summary>
	public static bool gameAd;
	///////////////////////////////////////////
	
	//Creating an instance for Main UI Manager class
	public static GUI_Manager instance {
		get;
		private set;
	}

	// Use this for initialization
	void Awake () {
		// Set in Awake so that Start methods elsewhere, such as GetMouseAxis calling
		// resetArcadeTimeMode, find it already assigned.
		instance = this;
	}

	void Start () {
		gameAd=true;

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		MainMenu.SetActive (true);
		Quit.SetActive (false);
		GOver.SetActive (false);

		//GameModeChecker
		GameModes.SetActive (false);
		pausePanel.SetActive (false);
		activateShooting = false;
		showadOnce=true;

		//GameOver Panel
		GOver.SetActive (false);
		
		//HighScorePanel
		HighScore.SetActive(false);
		
		pauseButton.SetActive (false);
		goal.SetActive (false);
		life.SetActive (false);
		time.SetActive (false);
		
		//Instructions Defalut False
		instructions.SetActive(false);
		
		resumeEnable = false;
		countNextImage = 1;
		
		//Check if player in Main menu
		menuCheck = true;
	}
	
	/// <summary>
	/// Returns to the main menu. It clears the goal and life counts, resets the ball and players,
	/// clears the mode flags and sets timeScale back to 1, so the menu is not left frozen after
	/// pause.
	/// </summary>
	public void GotoMainPanel(){
		AdsManager ads = AdsManager.SharedObject ();
		ads.ShowAdmobInterstitial ();
		resetText ();
		ScoreonGameOver.text = string.Empty;
		paused = highscore = false;
		menuCheck = true;
		BallCollisionWithCourt.instance.GoalCount = 0;
		BallCollisionWithCourt.instance.lifeCount = 0;
		GetMouseAxis.instance.ResetPositions ();
		// Also zeroes the saved timeCount preference.
		instance.resetArcadeTimeMode ();
		staticPlayers.instance.resetPlayers ();
		Time.timeScale = 1;
		GOver.SetActive (false);
		instructions.SetActive(false);
		HighScore.SetActive (false);
		MainMenu.SetActive (true);
		GameModes.SetActive (false);
		pausePanel.SetActive (false);
		activateShooting = false;
		pauseButton.SetActive (false);
		goal.SetActive (false);
		life.SetActive (false);
		time.SetActive (false);
		
		topScoreTime.enabled = topScoreArcade.enabled = false;
		arcade= timeMode = practiceMode = false;
	}
	
	
	/// <summary>
	/// Freezes the game with timeScale 0 and shows only the pause panel. While that panel is
	/// active, Update sets timeScale back to 0 every frame.
	/// </summary>
	public void pause(){
		AdsManager ads = AdsManager.SharedObject ();
		ads.ShowAdmobInterstitial ();
		soundManager.instance.stopCrowd ();
		paused = true;
		activateShooting = false;
		resetText ();
		Time.timeScale = 0;
		
		//pause panel Activated
		pausePanel.SetActive(true);
		
		//HighScorePanel
		HighScore.SetActive(false);
		
		//all others disabled
		MainMenu.SetActive (false);
		GameModes.SetActive (false);
		
		
		pauseButton.SetActive(false);
		goal.SetActive (false);
		life.SetActive (false);
		time.SetActive (false);
		
		topScoreTime.enabled = topScoreArcade.enabled = false;
	}
	//Called when GameOver
	public void GameOver(){
		// Shows this round's goal count and the stored best for whichever of arcade or time mode
		// is set. When neither is set, the best and mode texts keep whatever they held before.
		GOver.SetActive (true);
		paused = false;
		
		// Adding the int to string.Empty turns it into text; the stored scores use the same
		// pattern.
		ScoreonGameOver.text = string.Empty + BallCollisionWithCourt.instance.GoalCount;

		if (arcade) {
			GOverHighscore.text = string.Empty + PlayerPrefs.GetInt ("HighScoreArcade");
			GOMode.text = "Arcade";
		}

		if (timeMode) {
			GOverHighscore.text = string.Empty + PlayerPrefs.GetInt ("HighScoreTime");
			GOMode.text = "Time";
		}
		
		// Time runs normally here, unlike pause, because Update only keeps time frozen while the
		// pause panel is active.
		Time.timeScale = 1;
		
		//pause panel Deactivated
		pausePanel.SetActive(false);

		
		
		//all others disabled
		activateShooting = false;
		pauseButton.SetActive (false);
		goal.SetActive (false);
		life.SetActive (false);
		time.SetActive (false);
		
		topScoreTime.enabled = topScoreArcade.enabled = false;
		staticPlayers.instance.resetPlayers ();
	}
	
	
	
	/// <summary>
	/// Undoes pause: sets timeScale to 1, hides the pause panel and brings back the pause button,
	/// the goal display and the current mode's widget. activateShooting is left off, and
	/// resumeEnable hands the job of turning it back on to Update.
	/// </summary>
	public void resume(){
		paused = false;
		Time.timeScale = 1;
		resumeEnable=true;
		//pause panel Deactivated
		pausePanel.SetActive(false);
		
		//Pause button viaible
		pauseButton.SetActive(true);
		soundManager.instance.playCrowd ();
		//Goal , life and time 
		goal.SetActive (true);
		// Update re-enables shooting once timeT counts 2 seconds from here.
		timeT = 0;

		topScoreTime.enabled = topScoreArcade.enabled = true;
		// Only one mode-specific widget is shown; practice mode gets the instruction button
		// instead of a life or time display.
		if (arcade) {
			life.SetActive (true);
		} else if (timeMode) {
			time.SetActive (true);
		} else if (practiceMode) {
			instructionButton.SetActive(true);
		}
	}
	
	/// <summary>
	/// Starts a new round in the current mode by calling that mode's entry method, then resets the
	/// ball, the goal count and the keeper's dive speed (15) and distance (40). When neither arcade
	/// nor timeMode is set, it falls through to practice via Level01.
	/// </summary>
	public void restart(){
		paused = false;
		showadOnce=true;
		ScoreonGameOver.text = string.Empty;
		GOver.SetActive (false);
		goal.SetActive (true);



		if (arcade) {
			Arcade ();
			pausePanel.SetActive (false);
			GetMouseAxis.instance.ResetPositions ();
			BallCollisionWithCourt.instance.GoalCount = 0;
			Dives.instance.diveSpeed = 15;
			Dives.instance.diveDistance = 40;

		} else if (timeMode) {
			TimeMode ();
			pausePanel.SetActive (false);
		
			GetMouseAxis.instance.ResetPositions ();
			BallCollisionWithCourt.instance.GoalCount = 0;
			Dives.instance.diveSpeed = 15;
			Dives.instance.diveDistance = 40;
		} else {
			Level01 ();
			pausePanel.SetActive (false);
		
			GetMouseAxis.instance.ResetPositions ();
			BallCollisionWithCourt.instance.GoalCount = 0;
			Dives.instance.diveSpeed = 15;
			Dives.instance.diveDistance = 40;
		}
		//After this back in MainGame
		activateShooting = true;
		staticPlayers.instance.resetPlayers ();
		//Reset combo to 0;
		BallCollisionWithCourt.instance.continuousgoals = 0;
	}
	
	/// <summary>
	/// Hides the menu and mode panels without entering a mode; shooting stays off.
	/// </summary>
	public void LevelPanel(){
		MainMenu.SetActive (false);
		GameModes.SetActive (false);
		activateShooting = false;
	}
	
	public void modePanel(){
		GameModes.SetActive (true);
		MainMenu.SetActive (false);
		activateShooting = false;
	}
	
	public void gameSetting(){
		HighScore.SetActive (false);
		GameModes.SetActive (false);
		MainMenu.SetActive (false);
		activateShooting = false;
	}
	
	/// <summary>
	/// Opens the high-score panel with the best arcade and time scores and the streak from
	/// PlayerPrefs, where a missing key reads as 0. Clearing menuCheck and setting highscore lets
	/// Escape in Update return to the menu.
	/// </summary>
	public void highScore(){
		AdsManager ads = AdsManager.SharedObject ();
		ads.ShowAdmobInterstitial ();
		menuCheck = false;
		GameModes.SetActive (false);
		highscore = true;
		paused = false;
		MainMenu.SetActive (false);
		pauseButton.SetActive (false);
		activateShooting = false;
		HighScore.SetActive (true);

		topScoreArcade.text = string.Empty +PlayerPrefs.GetInt ("HighScoreArcade");
		topScoreTime.text = string.Empty + PlayerPrefs.GetInt ("HighScoreTime");

		streaks.text = string.Empty + PlayerPrefs.GetInt("Streak");

		goal.SetActive (false);
		life.SetActive (false);
		time.SetActive (false);
		topScoreTime.enabled = topScoreArcade.enabled = true;
	}
	
	/// <summary>
	/// Enters play without setting arcade, timeMode or practiceMode, unlike Level01.
	/// </summary>
	public void Practice(){
		MainMenu.SetActive (false);
		pauseButton.SetActive (true);
		GameModes.SetActive (false);
		activateShooting = true;
		paused = false;
		menuCheck = false;
		pauseButton.SetActive (true);
	}
	
	/// <summary>
	/// Practice mode entry: no life count or timer is set, and only the goal display is shown.
	/// </summary>
	public void Level01(){
		soundManager.instance.playCrowd ();
		Time.timeScale = 1;
		// Clearing getAxis stops GetMouseAxis from recording touch positions until a new touch
		// begins.
		GetMouseAxis.instance.getAxis = false;
		soundManager.instance.playCrowd ();
		MainMenu.SetActive (false);
		GameModes.SetActive (false);
		pauseButton.SetActive(true);
		goal.SetActive (true);
		activateShooting = true;
		practiceMode = true;
		arcade = timeMode = menuCheck = false;
		paused = false;
		showadOnce=true;
		
	}

	/// <summary>
	/// Arcade gives the player three lives through lifeCount and shows the life display instead of
	/// the timer.
	/// </summary>
	public void Arcade(){
		soundManager.instance.playCrowd ();
		GetMouseAxis.instance.getAxis = false;
		BallCollisionWithCourt.instance.lifeCount = 3;
		soundManager.instance.playCrowd ();
		MainMenu.SetActive (false);
		GameModes.SetActive (false);
		pauseButton.SetActive(true);
		activateShooting = true;
		goal.SetActive (true);
		life.SetActive (true);
		time.SetActive (false);
		arcade = true;
		timeMode = practiceMode = menuCheck = false;
		paused = false;
		Time.timeScale = 1;
		showadOnce=true;
	}
	
	
	public void yesButton(){
		Application.Quit();
	}
	/// <summary>
	/// Closes the quit dialog that Escape opens from the main menu and shows the menu again.
	/// </summary>
	public void noButton(){
		Quit.SetActive (false);
		MainMenu.SetActive (true);
		Time.timeScale = 1;
	}
	
	/// <summary>
	/// Reads soundManager's soundOnOff. A value of 1 means sound is on, so the sound-off image is
	/// shown and audio is muted; any other value hides that image and unmutes.
	/// </summary>
	public void muteAudioSound(){
		if (soundManager.instance.soundOnOff == 1) {
			//sound Off
			buttonSoundOff.SetActive(true);
			soundManager.instance.muteAudio ();
		} else {
			//sound On
			buttonSoundOff.SetActive(false);
			soundManager.instance.unmuteAudio ();
		}
	}
	
	public void UnmuteAudioSound(){
		soundManager.instance.unmuteAudio ();
	}
	
	/// <summary>
	/// Starts GetMouseAxis's countdown at 60 seconds; its Update lowers the count only while
	/// timeModeEnable returns true.
	/// </summary>
	public void TimeMode(){
		
		soundManager.instance.playCrowd ();
		GetMouseAxis.instance.timeCount = 60;
		GetMouseAxis.instance.getAxis = false;
		soundManager.instance.playCrowd ();
		MainMenu.SetActive (false);
		pauseButton.SetActive(true);
		GameModes.SetActive (false);
		activateShooting = true;
		goal.SetActive (true);
		life.SetActive (false);
		time.SetActive (true);
		timeMode = true;
		arcade = practiceMode = menuCheck = false;
		paused = false;
		Time.timeScale = 1;
		showadOnce=true;
	}
	
	
	//For Instructions
	public void Ibutton(){
		
		// Opens the instructions over the menu or the game, freezing time and starting at the
		// first of three images. nextInstruction steps through them, and Escape in Update can
		// close them early.
		AdsManager ads = AdsManager.SharedObject ();
		ads.ShowAdmobInterstitial();
		
		MainMenu.SetActive (false);
		instrucCheck = true;
		
		
		Time.timeScale = 0;
		soundManager.instance.playCrowd();
		
		//reset counter
		countNextImage = 1;
		activateShooting = false;
		instructions.SetActive (true);
		image1.SetActive(true);
		
		image2.SetActive(false);
		image3.SetActive(false);
		
	}
	
	//Next Instruction Key
	public void nextInstruction(){
		// Each call moves on one image: at 2 it swaps image1 for image2, at 3 it swaps image2 for
		// image3, and at 4 it closes the instructions and restores time.
		countNextImage ++;
		if (countNextImage == 2) {
			image1.SetActive(false);
			image2.SetActive(true);
		}
		if (countNextImage == 3) {
			image2.SetActive(false);
			image3.SetActive(true);
		}
		
		if (countNextImage == 4) {
			// Closing here always shows the main menu, but shooting resumes only if the
			// instructions were not opened from the menu.
			MainMenu.SetActive (true);
			instructions.SetActive(false);
			image3.SetActive(false);
			activateShooting = !menuCheck;
			instrucCheck = false;
			countNextImage = 1;
			Time.timeScale = 1;
		}
		
	}
	
	/// <summary>
	/// Zeroes the stored GC_score preference and enters play with shooting on, without setting a
	/// mode.
	/// </summary>
	public void Reload(){
		PlayerPrefs.SetInt ("GC_score" , 0);
		MainMenu.SetActive (false);
		GameModes.SetActive (false);
		activateShooting = true;
	}
	
	//////////////////////////////////////////////////////////////for Expert Goalkeper///////////////////////////////////////////
	public bool arcadeEnable(){
		return arcade;
	}
	
	
	public bool timeModeEnable(){
		// GetMouseAxis polls this every frame to decide whether to run the time-mode countdown.
		return timeMode;
	}
	
	
	/// <summary>
	/// Clears arcade and timeMode but leaves practiceMode. Called here from GotoMainPanel and also
	/// from GetMouseAxis.Start and LoadGameLevel.BackToMain.
	/// </summary>
	public void resetArcadeTimeMode(){
		arcade = timeMode = false;
		//Reset if any progress has been done
		PlayerPrefs.SetFloat ("timeCount", 0);
	}
	
	
	private void resetText(){
		BallCollisionWithCourt.instance.resetText ();
	}
	
	
	/// <summary>
	/// Runs separate checks each frame: ad visibility from gameAd, the pause freeze, Escape
	/// handling and the shooting delay after resume.
	/// </summary>
	void Update () {
		if (gameAd == true) {
			AdsManager ads = AdsManager.SharedObject ();
			ads.ShowBanner ();
		
			// adsInter limits the interstitial to once for each stretch in which gameAd stays
			// true.
			if (adsInter == true) {
				ads.ShowAdmobInterstitial ();
				adsInter = false;
			}
		
		} else if(gameAd == false)
		{
			adsInter = true;
			gameAd=false;
			AdsManager ads = AdsManager.SharedObject ();
			ads.HideBanner ();
		}

		// Applies the freeze again every frame while the pause panel is open, so a method here
		// that sets timeScale to 1 does not unpause the game behind it.
		if (pausePanel.activeSelf == true) {
			Time.timeScale=0;
		}
		
		// Escape cases are checked in order, and only the first match runs: resume if paused,
		// close the instructions, pause a running mode, open the quit dialog from the menu, or
		// leave the high-score panel.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			
			//Universal Pause Button
			if (paused) {
				//Resume
				resume();
			} else if (instrucCheck) {
				// Back to the main menu if they were opened from it, else back to the game.
				MainMenu.SetActive (menuCheck);
				instructions.SetActive(false);
				instructionButton.SetActive(true);
				instrucCheck = false;
				activateShooting = !menuCheck;
				Time.timeScale = 1;
				
			}else if (arcade || timeMode || practiceMode) {
				pause ();
			} else if (menuCheck) {
				//Back if pause and menuCheck is false
				if (gameAd == true) {
					AdsManager ads = AdsManager.SharedObject ();
					ads.ShowAdmobInterstitial ();
				}
				Quit.SetActive (true);
				MainMenu.SetActive (false);
			} else if (highscore) {
				HighScore.SetActive(false);
				MainMenu.SetActive(true);
				highscore = false;
				menuCheck = true;
			}
		}
		
		// Time.deltaTime is scaled time, so the two-second delay counts only while the game is
		// unpaused.
		if (resumeEnable) {
			timeT += Time.deltaTime;
			if (timeT >= 2) {
				activateShooting = true;
				resumeEnable=false;
			}
		}
	}
	
	/// <summary>
	/// Passes the game title and its store page link to SocialNetworks.ShareURL.
	/// </summary>
	public void share() {
		SocialNetworks.ShareURL ("Football Soccer Kicks 3D", "https://play.google.com/store/apps/details?id=com.examplestudio.football.soccer.kicks.3d");
	}
	
	public void moreapps(){
		//More Apps via Market URL
		Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio Games");
	}
	
}
