// Does Unity's part for the game's scripts: builds each scene, then plays the main path by frames,
// clicks and triggers, printing what the scripts logged and the values that show each result.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

Scenes.RegisterAll ();
// Counts the Host.log lines already printed; Show prints only the lines added since, then moves
// this count to the end.
int logged = 0;

void Show (string step, string values)
{
	Console.WriteLine ("== " + step + "  [scene " + Application.loadedLevelName + "]");
	foreach (string line in Host.log.Skip (logged)) {
		Console.WriteLine ("   log: " + line);
	}
	logged = Host.log.Count;
	Console.WriteLine ("   " + values);
}

string Prefs ()
{
	// TotalLevelsUnlocked is read with a default of 1, so it shows 1 before anything stores it;
	// the other keys show 0 when unset.
	return "CurrentLevel=" + PlayerPrefs.GetInt ("CurrentLevel") + " TotalLevelsUnlocked=" + PlayerPrefs.GetInt ("TotalLevelsUnlocked", 1)
		+ " XP=" + PlayerPrefs.GetInt ("XP") + " Level1Stars=" + PlayerPrefs.GetInt ("Level1Stars");
}

Host.Load ("MainMenu");
// Run steps fixed 0.02 s frames starting from half a step, so 4 s is 200 frames and 0.1 s is 5.
// The half-step start keeps float drift from adding or dropping a frame.
Host.Run (4);
MainMenuScript menu = Object.FindObjectOfType<MainMenuScript> ();
Show ("Main menu opens", "Play at " + (Vector3)menu.PlayButton.anchoredPosition + ", rate dialog shown: " + menu.RateDialog.activeSelf);

menu.PlayButtonClicked ();
// A scene change waits for the end of a frame, so frames must run before the next scene's script
// can be found.
Host.Run (0.1f);
LevelSelectionScript selection = Object.FindObjectOfType<LevelSelectionScript> ();
Show ("Play", "level shown: " + selection.CurrentLevelImage.sprite.name);

selection.SelectButtonClicked ();
Host.Run (0.1f);
GameplayScript game = Object.FindObjectOfType<GameplayScript> ();
Show ("Select level 1", Prefs () + ", objective dialog shown: " + game.ObjectiveDialog.activeSelf + ", time limit " + game.totalTime);

Scenes.Intro ();
JointScript truck = Object.FindObjectOfType<JointScript> ();
Show ("Intro", "selected truck " + truck.name + ", camera follows: " + game.GetComponent<SmoothFollowCSharp> ().enabled);

game.okButtonClicked ();
Host.Run (1);
Show ("OK on the objective", "clock " + game.TimeText.text);

PlayerPrefs.SetFloat ("CarSpeed", 20);
// With no physics, the trigger is sent by hand after moving the truck's Front onto the checkpoint.
truck.Front.transform.position = GameObject.Find ("CheckPoint").transform.position;
GameObject.Find ("CheckPoint").SendMessage ("OnTriggerEnter", truck.Front.collider);
Host.Run (1);
Show ("Through the checkpoint", "checkpoints " + GameConstants.currentCheckPoint + ", camera at " + game.transform.position);

truck.Front.transform.position = truck.Back.transform.position;
// Host.Find returns the first object named Joint in creation order, which is Truck1's, whether or
// not it is active.
truck.SendMessage ("OnTriggerEnter", Host.Find ("Joint").collider);
Host.Frame ();
Show ("Onto the trailer's joint", "objective: " + game.objectiveText.text + ", trailer attached: " + game.isTrailerAttached + ", gear forward: " + game.isForward);

truck.GoOn ();
game.okButtonClicked ();
Host.Frame ();
Show ("GoOn", "parking place shown: " + truck.ParkingPosition.activeSelf);

truck.FinalTruck.transform.position = truck.ParkingPosition.transform.position;
truck.ParkingPosition.SendMessage ("OnTriggerEnter", truck.FinalTruck.collider);
PlayerPrefs.SetFloat ("CarSpeed", 0);
Host.Run (3.5f);
Show ("Parked until the bar fills", Prefs () + ", level complete shown: " + game.LevelCompleteDialog.activeSelf + ", stars " + StarClass.numberOfStars);

game.NextButtonClicked ();
Host.Run (0.1f);
Show ("Next", Prefs () + ", time limit " + Object.FindObjectOfType<GameplayScript> ().totalTime);

// Next loaded a new scene, so the GameplayScript is looked up again rather than reusing game.
Object.FindObjectOfType<GameplayScript> ().homeButtonClicked ();
Host.Run (0.1f);
Show ("Home", "rate dialog shown: " + Object.FindObjectOfType<MainMenuScript> ().RateDialog.activeSelf);

Object.FindObjectOfType<MainMenuScript> ().PlayButtonClicked ();
Host.Run (0.1f);
selection = Object.FindObjectOfType<LevelSelectionScript> ();
Show ("Level selection again", "level shown: " + selection.CurrentLevelImage.sprite.name + ", level 1 stars lit: "
	+ selection.stars [0].GetComponentsInChildren<Image> ().Count (i => i.enabled && i.name != "Star0"));
