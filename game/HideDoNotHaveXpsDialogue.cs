using UnityEngine;

public class HideDoNotHaveXpsDialogue : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void hideDialogue(){

		// Hides this object itself, so this component also stops updating.
		gameObject.SetActive (false);

	}

}
