using UnityEngine;

public class HelpText : MonoBehaviour {

	/// <summary>
	/// Must be assigned in the Inspector before either method runs.
	/// </summary>
	public GameObject helpMe;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void showHelpMe(){

		helpMe.SetActive(true);

	}

	public void disableHelpMe(){

		helpMe.SetActive (false);

	}
}
