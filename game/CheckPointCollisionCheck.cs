/*
 * Counts one checkpoint when a collider tagged Bus first enters its trigger. It plays the
 * CheckPointDone sound, advances the shared GameConstants counter, and destroys this object.
 */
using UnityEngine;

public class CheckPointCollisionCheck : MonoBehaviour 
{

	bool collided = false;

	// Use this for initialization
	void Start () 
	{
		print ("Current Checkpoint in start" + GameConstants.currentCheckPoint);
		collided = false;
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	void OnTriggerEnter(Collider other)
	{
		if (collided == false)
		{
			if (other.collider.tag.Equals("Bus")) 
			{
				collided=true;

				GameObject.Find("CheckPointDone").audio.Play();


				GameConstants.currentCheckPoint++;

				// Clamps the counter, so a fourth checkpoint leaves it at 3.
				if (GameConstants.currentCheckPoint >= 3){
					GameConstants.currentCheckPoint = 3;
				}



				print("Current Checkpoint "+GameConstants.currentCheckPoint + other.name);
				
				Destroy (this.gameObject);

			}
		}
	}


}
