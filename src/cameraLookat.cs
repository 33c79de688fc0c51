using UnityEngine;

public class cameraLookat : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Searches the scene by tag every frame; a goalPost tag must exist.
		gameObject.transform.LookAt (GameObject.FindGameObjectWithTag ("goalPost").transform);
	}
}
