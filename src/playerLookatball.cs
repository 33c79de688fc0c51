using UnityEngine;

public class playerLookatball : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Faces the ball only once, at start.
		gameObject.transform.LookAt (GameObject.FindGameObjectWithTag ("ball").transform);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
