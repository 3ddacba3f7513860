/*
 * Static helpers that play one GameObject's AudioSource, or pause or resume every AudioSource in
 * the scene. Each helper is gated on the saved "music" bool and does nothing when it is true.
 */
using UnityEngine;

public class Music : MonoBehaviour {
	public static void playBackgroundMusic(GameObject music){
		bool mute = PlayerPrefsX.GetBool ("music");
		if (!mute) {
			music.audio.Play();
		}
	}
	public static void playButtonSound(GameObject btnClick){
		bool mute = PlayerPrefsX.GetBool ("music");
		if (!mute) {
			btnClick.audio.Play();
		}
	}
	public static void playSound(GameObject sound){
		bool mute = PlayerPrefsX.GetBool ("music");
		if (!mute) {
			sound.audio.Play();
		}
	}
	/// <summary>
	/// Pauses all AudioSources found at call time.
	/// </summary>
	public static void disableAllSounds(){
		bool mute = PlayerPrefsX.GetBool ("music");
		if (!mute) {
			AudioSource[] audio =  GameObject.FindObjectsOfType<AudioSource>();
			for(int i=0; i<audio.Length; i++){
				audio[i].Pause();
			}
		}
	}

	/// <summary>
	/// Calls Play on every AudioSource found, which also starts sources that were never paused.
	/// </summary>
	public static void enableAllSounds(){
		bool mute = PlayerPrefsX.GetBool ("music");
		if (!mute) {
			AudioSource[] audio =  GameObject.FindObjectsOfType<AudioSource>();
			for(int i=0; i<audio.Length; i++){
				audio[i].Play();
			}
		}
		
	}
}
