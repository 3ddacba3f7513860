/*
 * Opens the gate when whichever truck is active comes within 20 units, and closes it once the
 * truck is beyond 20. It drives the Animator's OpenRightGate and CloseRightGate flags and the
 * volume of the object named Colliding. collided makes each change fire once per crossing.
 */
using UnityEngine;

public class RightGateAnimations : MonoBehaviour {

	private bool collided;
	private float distance;
	public GameObject normalTruckWithoutTrailer;
	public GameObject finalTruckWithTrailer;

	
	// Use this for initialization
	void Start () 
	{
		collided=false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// If neither truck is active, distance keeps its last value.
		if(normalTruckWithoutTrailer.activeInHierarchy)
		{
			distance = Vector3.Distance(normalTruckWithoutTrailer.transform.position,this.gameObject.transform.position);
		}
		else if(finalTruckWithTrailer.activeInHierarchy)
		{
			distance = Vector3.Distance(finalTruckWithTrailer.transform.position,this.gameObject.transform.position);
		}
		// A distance of exactly 20 matches neither branch, so the gate keeps its state.
		if(distance<20f && !collided)
		{
			// The Colliding sound is muted while the gate is open.
			GameObject.Find("Colliding").audio.volume =0f;
			print ("Truck has collided");


			collided=true;
			this.gameObject.GetComponent<Animator>().enabled=true;
			this.gameObject.GetComponent<Animator>().SetBool("CloseRightGate",false);
			this.gameObject.GetComponent<Animator>().SetBool("OpenRightGate",true);
		}
		else if(distance>20 && collided)
		{
			GameObject.Find("Colliding").audio.volume =0.4f;
			collided=false;
			this.gameObject.GetComponent<Animator>().SetBool("OpenRightGate",false);
			this.gameObject.GetComponent<Animator>().SetBool("CloseRightGate",true);
		}
		
		
		
	}
}
