/*
 * Drives the level picker screen. It reads the saved current and unlocked level counts and opens
 * on the newest unlocked level. The left and right buttons cycle a zero-based index through ten
 * levels with wraparound. Each move swaps the preview sprite, shows only that level's star group,
 * and shows either the select button or a lock overlay. Selecting stores the one-based level and a
 * gameplay scene name in NextScene, then loads the loading scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionScript : MonoBehaviour {
	public Sprite[] LevelImages;
	public GameObject[] stars;
	public Image LockedImage;
	public Image CurrentLevelImage;
	public GameObject SelectButton;
	int currentLevel;
	int totalLevelsUnlocked;
	/// <summary>
	/// Zero-based index into LevelImages and stars; the level number is this plus one.
	/// </summary>
	int selectedlevel;

	// Use this for initialization
	void Start () {
		PelderixAdSdk.MelrovikAds.logScreen ("Level Selection");
		currentLevel = PlayerPrefs.GetInt ("CurrentLevel",1);
		totalLevelsUnlocked = PlayerPrefs.GetInt ("TotalLevelsUnlocked",1);
		// Opens on the highest unlocked level: with the default of 1 unlocked, index 0 (level 1)
		// is shown.
		selectedlevel = totalLevelsUnlocked-1;
		LockedImage.gameObject.SetActive (false);
		CurrentLevelImage.sprite = LevelImages [selectedlevel]; 
		stars [selectedlevel].gameObject.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void SelectButtonClicked(){
		GameObject.Find("buttonclick").audio.Play();
		// Level n sits at index n-1 and is playable when n <= TotalLevelsUnlocked; with 3
		// unlocked, indexes 0 to 2 pass.
		if(selectedlevel+1 <= totalLevelsUnlocked){
			PlayerPrefs.SetInt("CurrentLevel",selectedlevel+1);
			// The scene name is built from the value just stored, so selecting index 4 yields
			// "Gameplay5".
			PlayerPrefs.SetString("NextScene","Gameplay"+PlayerPrefs.GetInt("CurrentLevel",1));
			Application.LoadLevel("Loading");
		}
	}
	public void BackButtonClicked(){
		GameObject.Find("buttonclick").audio.Play();
		PlayerPrefs.SetString("NextScene","MainMenu");
		Application.LoadLevel ("Loading");
	}
	public void RightButtonClicked(){
		GameObject.Find("buttonclick").audio.Play();
		selectedlevel++;
		// Wraps past the last of ten levels back to index 0, so LevelImages and stars need at
		// least ten entries.
		if(selectedlevel == 10)
			selectedlevel = 0;
		CurrentLevelImage.sprite = LevelImages [selectedlevel];
		stars [selectedlevel].gameObject.SetActive (true);
		// Hides every other star group so only the selected level's stars stay visible.
		for(int i=0; i<stars.Length; i++){
			if(i != selectedlevel){
				stars[i].gameObject.SetActive(false);
			}
		}
		
		// A locked level shows the lock overlay and hides the select button, so it cannot be
		// chosen.
		if(selectedlevel+1 <= totalLevelsUnlocked){
			LockedImage.gameObject.SetActive (false);
			SelectButton.SetActive(true);
		}else{
			LockedImage.gameObject.SetActive (true);
			SelectButton.SetActive(false);
		}
	}
	public void LeftButtonClicked(){
		GameObject.Find("buttonclick").audio.Play();
		selectedlevel--;
		// Wraps below index 0 to index 9, mirroring the right button.
		if(selectedlevel == -1)
			selectedlevel = 9;
		CurrentLevelImage.sprite = LevelImages [selectedlevel];
		stars [selectedlevel].gameObject.SetActive (true);
		for(int i=0; i<stars.Length; i++){
			if(i != selectedlevel){
				stars[i].gameObject.SetActive(false);
			}
		}
			if(selectedlevel+1 <= totalLevelsUnlocked){
				LockedImage.gameObject.SetActive (false);
				SelectButton.SetActive(true);
			}else{
				LockedImage.gameObject.SetActive (true);
				SelectButton.SetActive(false);
			}

	}
}
