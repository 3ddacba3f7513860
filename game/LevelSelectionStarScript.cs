/*
 * Sets up the star display on the level grid. Entries for locked levels (index TotalLevelsUnlocked
 * through 9) are hidden. Each unlocked level shows as many filled stars as its saved "LevelNStars"
 * count. Stars needs ten entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionStarScript : MonoBehaviour {

	public GameObject[] Stars;
	int UnlockedLevels;
	// Use this for initialization
	void Start () {
		UnlockedLevels = PlayerPrefs.GetInt ("TotalLevelsUnlocked",1);
		for(int i=UnlockedLevels; i<10; i++){
			Stars[i].SetActive(false);
		}
		for(int i=0; i< UnlockedLevels; i++){
			// Key names are one-based, so index 0 reads "Level1Stars".
			DisplayGottedStars("Level" + (i+1) + "Stars", i);
		}
	}
	/// <summary>
	/// Reads the count saved under str and enables the Image on children 1 up to that count of
	/// Stars[index]. Child 0 is never touched. A count of 0, a missing key or any value above 3
	/// enables none.
	/// </summary>
	void DisplayGottedStars(string str, int index){
		int i = PlayerPrefs.GetInt (str);
		if (i == 3) {
			Stars[index].transform.GetChild (1).GetComponent<Image>().enabled = true;
			Stars[index].transform.GetChild (2).GetComponent<Image>().enabled = true;
			Stars[index].transform.GetChild (3).GetComponent<Image>().enabled = true;
		}
		else if (i == 2) {
			Stars[index].transform.GetChild (1).GetComponent<Image>().enabled = true;
			Stars[index].transform.GetChild (2).GetComponent<Image>().enabled = true;
		} else if (i == 1) {
			Stars[index].transform.GetChild (1).GetComponent<Image>().enabled = true;
		} 
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
