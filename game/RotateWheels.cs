using UnityEngine;

public class RotateWheels : MonoBehaviour {

	public WheelCollider wheel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// rpm / 60 * 360 gives degrees per second: 120 rpm spins 720 degrees per second.
		transform.Rotate (new Vector3 (wheel.rpm / 60 * 360 * Time.deltaTime, 0, 0));

	}
}
