using UnityEngine;

/// <summary>
/// Plays the game's sounds: kick, goal, whistle and the crowd, which plays until stopped. Mute
/// silences them all through the listener.
/// </summary>
public class soundManager : MonoBehaviour {

	public AudioSource kick;
	public AudioSource goal;
	public AudioSource whistle;
	public AudioSource crowd;

	// 1 while sound is on, 0 while muted.
	public int soundOnOff = 1;

	//Getting the instance of soundManager class
	public static soundManager instance {
		get;
		private set;
	}

	void Awake(){
		instance = this;
	}

	//Kick sound
	public void play(){
		kick.Play ();
	}

	public void goalPlay(){
		goal.Play ();
	}

	public void whistlePlay(){
		whistle.Play ();
	}

	public void playCrowd(){
		crowd.Play ();
	}

	public void stopCrowd(){
		crowd.Stop ();
	}

	public void muteAudio(){
		AudioListener.volume = 0;
		soundOnOff = 0;
	}

	public void unmuteAudio(){
		AudioListener.volume = 1;
		soundOnOff = 1;
	}
}
