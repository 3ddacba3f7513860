using UnityEngine;

public class HudRotateCoin : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// Turns -100 degrees per second about Y, independent of frame rate.
		transform.Rotate (new Vector3 (0,-100*Time.deltaTime,0));

	}
}
