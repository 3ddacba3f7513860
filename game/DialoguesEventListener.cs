/*
 * Handles the in-game pause and level-flow buttons. Awake finds the sound objects by name, starts
 * the background music and hides the pause menu. Pause freezes time and silences audio through
 * StopGameState, and resume reverses this through ResumeGameState. The isPauseClicked flag stops a
 * second pause press from reopening the menu. Home and restart reset stored totals and static
 * hurdle counters before loading a scene. Next follows the saved scene chain, and startGame
 * messages the Player object to begin.
 */
using UnityEngine;

public class DialoguesEventListener : MonoBehaviour {

	public GameObject pauseMenu;

	bool isPauseClicked=false;

	GameObject musicInGame;
	GameObject clickSound;
	GameObject gunSound;
	GameObject timeSound;
	GameObject crowdInGame;

	void Awake()
	{
		// Home and restart only reset Time.timeScale, so the listener muted by StopGameState is
		// restored here when the next scene loads.
		AudioListener.volume= 1;
		AudioListener.pause=false;
		
		musicInGame=GameObject.Find("Music");
		crowdInGame=GameObject.Find("Crowd");
		clickSound=GameObject.Find("Click");
		gunSound=GameObject.Find("GunSound");
		timeSound=GameObject.Find("TimeSound");


		
		Music.playBackgroundMusic(musicInGame);
		
		pauseMenu.SetActive(false);

	}

	public void pauseClicked()
	{
		Music.playButtonSound(clickSound);
		if(isPauseClicked==false)
		{
            PelderixAdSdk.MelrovikAds.getInterestitial("Pause");

			StopGameState();
			isPauseClicked=true;
			pauseMenu.SetActive(true);
		}
	}

	public void StopGameState()
	{		
		Debug.Log ("Audio Listener disabled");
		AudioListener.volume =0;
		AudioListener.pause =true;
		Time.timeScale = 0;
	}
	
	public void ResumeGameState()
	{
		Debug.Log ("Audio Listener enabled");	
		AudioListener.volume =1;
		AudioListener.pause =false;
		Time.timeScale = 1;
	}

	public void nextClicked()
	{
		Music.playButtonSound(clickSound);

		string scene=PlayerPrefs.GetString("Scene");

		// The chain runs GamePlay, scene2, scene3, scene4, scene5 and back to GamePlay. The steps
		// into scene3, scene4 and scene5 need the matching unlock flag to equal 1, or nothing
		// happens; an unknown saved value also does nothing.
		if (scene == "GamePlay") {
			PlayerPrefs.SetString("Scene","scene2");
			Application.LoadLevel ("scene2");
				
		} else if(scene == "scene2") {
			
			if(PlayerPrefs.GetInt("Scene3Unlocked")==1){
				PlayerPrefs.SetString("Scene","scene3");
				Application.LoadLevel ("scene3");
			}
				
		} else if(scene == "scene3") {
				
			if(PlayerPrefs.GetInt("Scene4Unlocked")==1){
				PlayerPrefs.SetString("Scene","scene4");
				Application.LoadLevel ("scene4");
			}
				
		} else if(scene == "scene4") {
			
			if(PlayerPrefs.GetInt("Scene5Unlocked")==1){
				PlayerPrefs.SetString("Scene","scene5");
				Application.LoadLevel ("scene5");
			}
				
		} else if(scene == "scene5") {
			PlayerPrefs.SetString("Scene","GamePlay");
			Application.LoadLevel ("GamePlay");
		}
	}
	
	public void resumeClicked()
	{
		Music.playButtonSound(clickSound);
		ResumeGameState();
		
		pauseMenu.SetActive(false);
		
		isPauseClicked=false;
	}
	
	public void homeClicked()
	{
        PlayerPrefs.SetInt("TotalCalculation", 0);
        PlayerPrefs.SetInt("CoinsCount", 0);

		Music.playButtonSound(clickSound);
		
		isPauseClicked=false;
		
		Debug.Log("Audio Listener enabled");
		
		// Undoes the pause freeze before loading, since a timeScale left at 0 would carry into the
		// new scene.
		Time.timeScale=1;
		
		
		HurdleCrossCheck.counter=0;
		HurldeCollision.counter=0;

		Application.LoadLevel ("MainMenu");
	}
	
	
	public void restartClicked()
	{
        PlayerPrefs.SetInt("TotalCalculation", 0);
        PlayerPrefs.SetInt("CoinsCount", 0);
		Music.playButtonSound(clickSound);
		isPauseClicked=false;
		
		Debug.Log("Audio Listener enabled");
		
		Time.timeScale=1;
		
		HurdleCrossCheck.counter=0;
		HurldeCollision.counter=0;

		Application.LoadLevel (Application.loadedLevel);
	}

	public void startGame()
	{
        PlayerPrefs.SetInt("TotalCalculation", 0);
		PlayerPrefsX.SetBool ("GameOver", false);
        PlayerPrefs.SetInt("CoinsCount", 0);
		Music.playSound(gunSound);

		GameObject player = GameObject.Find ("Player");
		player.SendMessage ("startGame");
		player.SendMessage ("setBoolean", PlayerPrefsX.GetBool("music"));
	}

	public void playTimeSound(){
		Music.playSound(timeSound);
	}
}
