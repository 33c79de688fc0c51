using UnityEngine;

/// <summary>
/// The wall: players that stand still between the free kick and the goal.
/// </summary>
public class staticPlayers : MonoBehaviour {

	public Transform ball;
	public Transform goal;
	public Transform[] players;

	//Distance of the wall from the ball, and between two players of it
	public float distance;
	public float spacing;

	Vector3[] scenePositions;

	//Getting the instance of staticPlayers class
	public static staticPlayers instance {
		get;
		private set;
	}

	/// <summary>
	/// Kept in Awake, since GetMouseAxis.Start may place the wall before this Start runs.
	/// </summary>
	void Awake(){
		instance = this;
		scenePositions = new Vector3[players.Length];
		for (int i = 0; i < players.Length; i++)
			scenePositions [i] = players [i].position;
	}

	/// <summary>
	/// Stands the wall across the line from the ball to the goal, distance from the ball, facing it.
	/// </summary>
	public void staticPlayerPos(){
		Vector3 toGoal = new Vector3 (goal.position.x - ball.position.x, 0, goal.position.z - ball.position.z).normalized;
		Vector3 across = new Vector3 (toGoal.z, 0, -toGoal.x);
		for (int i = 0; i < players.Length; i++) {
			Vector3 pos = ball.position + toGoal * distance + across * (spacing * (i - (players.Length - 1) / 2f));
			players [i].position = new Vector3 (pos.x, players [i].position.y, pos.z);
			players [i].LookAt (ball);
		}
	}

	//Puts the wall back where the scene placed it
	public void resetPlayers(){
		for (int i = 0; i < players.Length; i++)
			players [i].position = scenePositions [i];
	}
}
