/*
 * Animates a pop-up message each time its object is enabled. It jumps to startPos, eases toward
 * endPos for posDuration seconds while growing by scaleResize for scaleDuration seconds, then
 * deactivates itself once both times have passed. OnDisable restores the original scale, so the
 * next showing starts at normal size.
 */
using UnityEngine;

public class PopUp : MonoBehaviour {

	public Transform startPos;
	public Transform endPos;
	public float posDuration;
	Vector3 orignalScale;
	public float scaleResize;
	public float scaleDuration;
	float startTime;

	// Use this for initialization
	void Start () {
		orignalScale = gameObject.transform.localScale;
		gameObject.transform.position = startPos.position;
		startTime = Time.time;
	}

	void OnDisable(){
		gameObject.transform.localScale = orignalScale;
	}
	
	void OnEnable(){
		gameObject.transform.position = startPos.position;
		startTime = Time.time;
	}

	void LateUpdate () {
		// Lerping by Time.deltaTime moves only a fraction of the remaining distance each frame, so
		// the motion slows as it nears endPos.
		if (Time.time - startTime < posDuration)
			gameObject.transform.position = Vector3.Lerp (gameObject.transform.position, endPos.position, Time.deltaTime);
		if(Time.time - startTime < scaleDuration)
			gameObject.transform.localScale = Vector3.Lerp (gameObject.transform.localScale, gameObject.transform.localScale*scaleResize, Time.deltaTime);
  
		if (Time.time - startTime > posDuration && Time.time - startTime > scaleDuration) {
			gameObject.SetActive (false);
		}
	}
}
