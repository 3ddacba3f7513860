/*
 * Completes the level when a "Bus"-tagged collider stays in this trigger. While it is inside,
 * isParked is false and the saved CarSpeed is below 1, a fill image grows. A full bar calls
 * GameplayScript.GameComplete once. Leaving the trigger, moving or setting isParked resets the
 * fill to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParkingScript : MonoBehaviour {

	bool startFilling;
	public bool isParked;
	public bool gameDone;
	public Image parkingfill;
	// Use this for initialization
	void Start () {
		isParked = false;
		startFilling = false;
		gameDone = false;
	}
	
	// Update is called once per frame
	void Update () {
	
		if (startFilling && !isParked && PlayerPrefs.GetFloat("CarSpeed") < 1) {

			if(parkingfill.fillAmount<1f){
				// At 0.3 per second, the bar goes from 0 to 1 in about 3.3 seconds of standing
				// still.
				parkingfill.fillAmount +=  0.3f * Time.deltaTime;
			}else{
				// gameDone makes completion fire only once, even though Update keeps running with
				// a full bar.
				if(!GameObject.FindObjectOfType<GameplayScript>().isGameComplete && !gameDone){
					parkingfill.enabled = false;
					gameDone = true;
					LevelComplete();
				}
			}
		} else {
			parkingfill.fillAmount = 0;
		}
		
	
	}
	void OnTriggerEnter(Collider other){
		if (other.collider.tag.Equals ("Bus")) {
			startFilling = true;
		}
	}

	void OnTriggerExit(Collider other){
		if (other.collider.tag.Equals ("Bus")) {
			startFilling = false;
		}
	}
	void LevelComplete(){
		GameObject.FindObjectOfType<GameplayScript> ().GameComplete ();
	}

}
