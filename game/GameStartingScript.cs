/*
 * On start, finds the camera, the GameStart object and the player by name, turns off the camera's
 * smooth follow, hides GameStart and sends SetClassEnable to the player;
 * enableSmoothFollowAndStartGame reverses all three.
 */
using UnityEngine;

public class GameStartingScript : MonoBehaviour {

	private GameObject mainCamera;
	private GameObject gameStart;
	private GameObject player;

	// Use this for initialization
	void Start () {

	
		mainCamera = GameObject.Find ("Main Camera");
		gameStart = GameObject.Find ("GameStart");
		player = GameObject.Find ("Player");
		
		mainCamera.GetComponent<SmoothFollowCSharp> ().enabled = false;
		gameStart.SetActive (false);
		player.SendMessage ("SetClassEnable");
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The fields are filled only in Start, so a call made before Start has run finds them null.
	/// </summary>
	public void enableSmoothFollowAndStartGame(){

		mainCamera.GetComponent<SmoothFollowCSharp> ().enabled = true;
		gameStart.SetActive (true);
		player.SendMessage ("SetClassDisable");

	}

}
