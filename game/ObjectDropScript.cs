/*
 * Ends the level when this object hits a collider tagged "Terrain". The first such hit marks
 * GameplayScript complete, calls GameOver and destroys this object. The "Colliding" sound volume
 * is lowered to 0.2.
 */
using UnityEngine;

public class ObjectDropScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void  OnCollisionEnter(Collision collision){
		if (collision.collider.tag.Equals("Terrain")){
			// isGameComplete prevents a second GameOver if the level has already ended another
			// way.
			if(!GameObject.FindObjectOfType<GameplayScript>().isGameComplete){
				LevelComplete();
			}
			GameObject.Find("Colliding").audio.volume = 0.2f;
		}		
	}
	void LevelComplete(){
		GameObject.FindObjectOfType<GameplayScript> ().isGameComplete = true;
		GameObject.FindObjectOfType<GameplayScript> ().GameOver ();
		Destroy(gameObject);
	}
}
