/*
 * Button handlers that switch scenes with Application.LoadLevel, each first zeroing the stored
 * GC_score preference. BackToMain also clears the arcade and time flags through GUI_Manager before
 * loading the main screen, and Exit quits the application.
 */
using UnityEngine;

public class LoadGameLevel : MonoBehaviour {
	public void BackToMain(){
		GUI_Manager.instance.resetArcadeTimeMode ();
		PlayerPrefs.SetInt ("GC_score" , 0);
		Application.LoadLevel ("MainScreen");
	}
	public void loadLevel(){
		PlayerPrefs.SetInt ("GC_score" , 0);
		Application.LoadLevel ("Kick Flick");
	}

	public void loadLevelPractice(){
		PlayerPrefs.SetInt ("GC_score" , 0);
		Application.LoadLevel ("Kick Flick");
	}

	public void loadLevel01(){
		PlayerPrefs.SetInt ("GC_score" , 0);
		Application.LoadLevel ("Kick Flick");
	}
	
	public void loadLevelsScreen(){
		PlayerPrefs.SetInt ("GC_score" , 0);
		Application.LoadLevel ("Levels");
	}
	
	public void Exit(){
		Debug.Log ("Quit");
		Application.Quit ();
	}
}
