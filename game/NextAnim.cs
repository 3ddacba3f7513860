/*
 * Public methods that each find a named scene object and set its Animator "start" bool to true,
 * chaining UI animations; one also plays a scroll sound. Objects are looked up by name at call
 * time, so each must exist, be active and have an Animator when its method runs.
 */
using UnityEngine;

public class NextAnim : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void PlayAnim(){
		// Reaches the play button through the MainMenuScript instance rather than by name, so that
		// script must be in the scene.
		GameObject.FindObjectOfType<MainMenuScript>().PlayButton.GetComponent<Animator> ().SetBool("start",true);
	}
	
	public void CarSelectionAnim(){
		GameObject.Find ("carselection").GetComponent<Animator> ().SetBool("start",true);
	}

	public void RateAnim(){
		GameObject.Find ("rate").GetComponent<Animator> ().SetBool("start",true);
	}

	public void MoreAnim(){
		GameObject.Find ("more").GetComponent<Animator> ().SetBool("start",true);
	}

	public void LogoAnim(){
		GameObject.Find ("RateLogo").GetComponent<Animator> ().SetBool("start",true);
	}

	public void LikeButtonAnim(){
		GameObject.Find ("RateButton").GetComponent<Animator> ().SetBool("start",true);
	}

	public void NotNowButtonAnim(){
		GameObject.Find ("NotnowButton").GetComponent<Animator> ().SetBool("start",true);
	}
	public void FeedbackButtonAnim(){
		GameObject.Find ("FeedBackButton").GetComponent<Animator> ().SetBool("start",true);
	}

	public void LevelSelectionSelectButton(){
		GameObject.Find ("Selectbutton").GetComponent<Animator> ().SetBool("start",true);
	}

	/// <summary>
	/// The only method with null checks: either arrow may be missing and the other still starts its
	/// animation.
	/// </summary>
	public void rightleftbuttonanim(){
		GameObject left = GameObject.Find ("Left");
		GameObject right = GameObject.Find ("Right");
		if (left != null) {
			left.GetComponent<Animator> ().SetBool ("start", true);
			
		}
		if (right != null) {
			right.GetComponent<Animator> ().SetBool ("start", true);
			
		}
	} 
	public void LevelBackBtnanim(){
		GameObject.Find ("backButton").GetComponent<Animator> ().SetBool ("start", true);
	}
	public void PlayScrollSound(){
		GameObject.Find ("ScrollSound").audio.Play ();
	}

}
