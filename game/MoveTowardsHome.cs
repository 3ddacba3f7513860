/*
 * Each frame eases Camera.main toward one of four target objects. i equal to 3 aims at stable, and
 * j from 1 to 4 picks stable, secondStable, thirdStable or fourthStable. The public methods only
 * set i and j, so a movement keeps running every frame until they change.
 */
using UnityEngine;

public class MoveTowardsHome : MonoBehaviour {

	public GameObject stable;
	public GameObject secondStable;
	public GameObject thirdStable;
	public GameObject fourthStable;
	public float speed;
	public float moveSpeed;
	public float currentSpeed;
	public int i, j;

	// Use this for initialization
	void Start () {
	
		FindObjectOfType<UIClickListener> ().scaleButton ();
	}
	
	// Update is called once per frame
	void Update () {

		// Nothing shown resets i. Once it is 3, this block runs every frame even while a j case
		// below also moves the camera.
		switch (i) {

			case 3:

				// RotateTowards turns by at most speed * deltaTime degrees per frame, so speed is
				// in degrees per second.
				Camera.main.transform.rotation = Quaternion.RotateTowards (Camera.main.transform.rotation, stable.transform.rotation, speed * Time.deltaTime);	
				Camera.main.transform.position = Vector3.Slerp(Camera.main.transform.position,stable.transform.position, moveSpeed * Time.deltaTime);
			
			break;

		}

		switch(j)
		{
		case 1:

			// The Lerp factor is moveSpeed * deltaTime. At 2 and 0.02 s it is 0.04, so the camera
			// covers 4% of the remaining gap each frame and slows as it nears. At 1 or more, Lerp
			// clamps and the camera snaps.
			moveSpeed = currentSpeed;

			// Unlike the other cases, this rotation uses a fixed 5 degrees per second instead of
			// speed.
			Camera.main.transform.rotation = Quaternion.RotateTowards (Camera.main.transform.rotation, stable.transform.rotation, 5 * Time.deltaTime);	
			Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position,stable.transform.position, moveSpeed * Time.deltaTime);

		break;

		case 2:

			moveSpeed = currentSpeed;
			
			Camera.main.transform.rotation = Quaternion.RotateTowards (Camera.main.transform.rotation, secondStable.transform.rotation, speed * Time.deltaTime);	
			Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position,secondStable.transform.position, moveSpeed * Time.deltaTime);
		
		break;

		case 3:
			
			moveSpeed = currentSpeed;
			
			Camera.main.transform.rotation = Quaternion.RotateTowards (Camera.main.transform.rotation, thirdStable.transform.rotation, speed * Time.deltaTime);	
			Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position,thirdStable.transform.position, moveSpeed * Time.deltaTime);

		break;

		case 4:
			
			moveSpeed = currentSpeed;
			
			Camera.main.transform.rotation = Quaternion.RotateTowards (Camera.main.transform.rotation, fourthStable.transform.rotation, speed * Time.deltaTime);	
			Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position,fourthStable.transform.position, moveSpeed * Time.deltaTime);

		break;

		}

	}

	public void stableMovement(){

		// Clearing j stops all four target cases, leaving only the i block moving toward stable.
		j = 0;
		i = 3;

	}

	public void nextMovement(int val){
		
		// val is offset by one: 0 selects stable and 3 selects fourthStable. Any other val matches
		// no case and halts this movement.
		j = val+1;
		
		
	}

	public void backMovement(int val){
		
		j = val+1;

		
	}

}
