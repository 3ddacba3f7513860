using UnityEngine;

public class CheckCollisionWithPlane : MonoBehaviour {

	public GameObject finalTruck;
	bool collided=false;

	// Use this for initialization
	void Start () {
		collided=false;
	}
	
	// Update is called once per frame
	void Update () {
		float dist=Vector3.Distance(finalTruck.transform.position,this.gameObject.transform.position);

		// Plays the animation only once, on the first frame the truck comes within 40 units.
		if((dist<40)&&(collided==false)){
			collided=true;
			this.gameObject.animation.Play();
		}
	
	}
}
