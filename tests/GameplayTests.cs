/*
 * Drives the gameplay scenes through the GameTest helpers and checks the results in scene objects,
 * PlayerPrefs, GameConstants and Host.log. Most tests start with Play, which stores the level,
 * opens its scene, runs the intro and dismisses the objective, so the level clock is already
 * running. A few tests use Open alone to see the state before OK is pressed. Collisions are driven
 * by sending OnTriggerEnter, OnTriggerExit or OnCollisionEnter messages with chosen colliders.
 * Time is advanced with Host.Frame or Host.Run so that delayed effects happen before the asserts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : GameTest
{
	[Fact]
	public void ParkingLevelThreeInsideHalfItsTimeUnlocksLevelFourWithThreeStars ()
	{
		// Level 3 has to be the highest unlocked level, because completing a lower level does not
		// raise the count, as the unlock test below shows.
		PlayerPrefs.SetInt ("TotalLevelsUnlocked", 3);
		GameplayScript game = Play (3);
		JointScript truck = Find<JointScript> ();
		Couple (truck);
		// GoOn shows the parking spot, and okButtonClicked dismisses the objective that coupling
		// reopened. The extra frame lets both take effect before the truck reaches the spot.
		truck.GoOn ();
		game.okButtonClicked ();
		Host.Frame ();
		truck.ParkingPosition.SendMessage ("OnTriggerEnter", truck.FinalTruck.collider);
		// The level is complete 3.5 s after the truck enters the spot. Only seconds of level 3's
		// 180 have passed, well inside half, so the level earns three stars and unlocks level
		// four.
		Host.Run (3.5f);
		Assert.True (game.LevelCompleteDialog.activeSelf);
		Assert.Equal (4, PlayerPrefs.GetInt ("TotalLevelsUnlocked"));
		Assert.Equal (3, PlayerPrefs.GetInt ("Level3Stars"));
		Assert.True (game.Stars.GetComponent<Animator> ().GetBool ("ThreeStarAnimation"));
		Assert.True (GameObject.Find ("LevelCompleteSound").audio.isPlaying);
		// XP is checked one second later, so the 5000 is expected to arrive after the dialog
		// rather than together with it.
		Host.Run (1);
		Assert.Equal (5000, PlayerPrefs.GetInt ("XP"));
	}

	[Fact]
	public void ParkingBarEmptiesWhenTheTruckMovesOrLeaves ()
	{
		Play (1);
		JointScript truck = Find<JointScript> ();
		truck.GoOn ();
		Host.Frame ();
		ParkingScript parking = Find<ParkingScript> ();
		// Only the truck's Front collider enters the spot, and after 2 s the bar is between half
		// and 0.7 full.
		parking.SendMessage ("OnTriggerEnter", truck.Front.collider);
		Host.Run (2);
		Assert.InRange (parking.parkingfill.fillAmount, 0.5f, 0.7f);
		// A nonzero CarSpeed in PlayerPrefs counts as moving, and a single frame of it drops the
		// fill straight back to 0.
		PlayerPrefs.SetFloat ("CarSpeed", 5);
		Host.Frame ();
		Assert.Equal (0, parking.parkingfill.fillAmount);
		PlayerPrefs.SetFloat ("CarSpeed", 0);
		Host.Run (1);
		// After the truck leaves, four seconds pass, which is enough for a full fill at the rate
		// seen above (0.5 to 0.7 in 2 s). The bar still stays at 0 and the level is not completed.
		parking.SendMessage ("OnTriggerExit", truck.Front.collider);
		Host.Run (4);
		Assert.Equal (0, parking.parkingfill.fillAmount);
		Assert.False (Find<GameplayScript> ().isGameComplete);
	}

	[Fact]
	public void StarsRateTheTimeAgainstTheLimitAndKeepTheBest ()
	{
		// Open is used without Play so that the star rating runs alone, driven by the static
		// StarClass fields rather than by a finished level.
		PlayerPrefs.SetInt ("CurrentLevel", 1);
		Open ("Gameplay1");
		// The times are fed in turn: 91 gives one star, 90 gives two, 60 gives three and 100 gives
		// one again. This pins 90 and 60 as the boundaries for level 1.
		int[] stars = new[] { 91, 90, 60, 100 }.Select (time => {
			StarClass.timeOfMissionCompleted = time;
			StarClass.starMethod ();
			return StarClass.numberOfStars;
		}).ToArray ();
		Assert.Equal (new[] { 1, 2, 3, 1 }, stars);
		// Level1Stars stays at 3 after the later one-star result, so only a better rating
		// overwrites it.
		Assert.Equal (3, PlayerPrefs.GetInt ("Level1Stars"));
	}

	[Fact]
	public void CompletingUnlocksOnlyFromTheHighestLevelAndNotPastTen ()
	{
		PlayerPrefs.SetInt ("TotalLevelsUnlocked", 3);
		// With 3 levels unlocked, finishing level 2 leaves the count at 3 but still pays 5000 XP.
		Play (2).GameComplete ();
		Assert.Equal (3, PlayerPrefs.GetInt ("TotalLevelsUnlocked"));
		Assert.Equal (5000, PlayerPrefs.GetInt ("XP"));
		PlayerPrefs.SetInt ("TotalLevelsUnlocked", 10);
		// With all 10 levels unlocked, completing level 10 does not raise the count to 11.
		Play (10).GameComplete ();
		Assert.Equal (10, PlayerPrefs.GetInt ("TotalLevelsUnlocked"));
	}

	[Fact]
	public void EndOfLevelAdsAlternateOnAndroidUntilAdsAreBought ()
	{
		// Setting the platform to Android selects the end-of-level ad path under test.
		Application.platform = RuntimePlatform.Android;
		GameplayScript game = Play (1);
		// Three endings follow one another, with 2.1 s of game time after each. Complete and game
		// over each log one interstitial, and their placements alternate, GamePlay then GamePlay1.
		// Time over logs none, because Ads was set to 1 just before it.
		game.GameComplete ();
		Host.Run (2.1f);
		game.GameOver ();
		Host.Run (2.1f);
		PlayerPrefs.SetInt ("Ads", 1);
		game.TimeOver ();
		Host.Run (2.1f);
		Assert.Equal (new[] { "Ads: interstitial GamePlay", "Ads: interstitial GamePlay1" }, Host.log.Where (line => line.StartsWith ("Ads: interstitial")));
	}

	[Fact]
	public void LevelClockWaitsForOkThenCountsDownAndFailsAtZero ()
	{
		// Open is used rather than Play so the state before OK can be checked. SelectedControls 2
		// selects the second control set, controlsArr[1].
		PlayerPrefs.SetInt ("CurrentLevel", 3);
		PlayerPrefs.SetInt ("SelectedControls", 2);
		Open ("Gameplay3");
		GameplayScript game = Find<GameplayScript> ();
		// Opening the level resets the gear to forward.
		Assert.Equal (1, PlayerPrefs.GetInt ("IsForward"));
		Assert.True (game.controlsArr [1].activeSelf);
		// A full second passes before OK is pressed, and the clock still reads 180.
		Host.Run (1);
		Assert.Equal (180, game.totalTime);
		game.okButtonClicked ();
		Host.Run (0.5f);
		// With 179.5 s left the clock shows 2 : 59, so seconds are truncated, not rounded. With
		// 65.95 s less one frame it shows 1 : 05, with the seconds padded to two digits.
		Assert.Equal ("2 : 59", game.TimeText.text);
		game.totalTime = 65.95f;
		Host.Frame ();
		Assert.Equal ("1 : 05", game.TimeText.text);
		// With 0.01 s left, 0.1 s of play reaches zero. That fails the level, plays the fail
		// sound, stops the engine sound, hides the gear and logs exactly one failure screen ad.
		game.totalTime = 0.01f;
		Host.Run (0.1f);
		Assert.True (game.LevelFailDialog.activeSelf);
		Assert.True (GameObject.Find ("LevelFailSound").audio.isPlaying);
		Assert.False (GameObject.Find ("EngineRun").audio.isPlaying);
		Assert.False (game.GearButton.gameObject.activeSelf);
		Assert.Single (Host.log, line => line == "Ads: screen Level3 Failed");
	}

	[Fact]
	public void PauseFreezesTheClockAndCameraThenResumeRestartAndHomeLeaveIt ()
	{
		GameplayScript game = Play (1);
		game.pauseButtonClicked ();
		Assert.Equal (0, Time.timeScale);
		Assert.True (game.pauseDialog.activeSelf);
		Assert.False (game.GearButton.gameObject.activeSelf || game.TimeBar.activeSelf || game.controlsArr [0].activeSelf);
		Assert.Contains ("Ads: interstitial Pause", Host.log);
		// The front is moved during the pause to show that neither the clock nor the camera
		// follows while time is stopped.
		float left = game.totalTime;
		Vector3 camera = game.transform.position;
		Find<JointScript> ().Front.transform.position = new Vector3 (50, 50, 0);
		Host.Run (1);
		Assert.Equal (left, game.totalTime);
		Assert.Equal (camera, game.transform.position);
		game.resumeButtonClicked ();
		Assert.False (game.pauseDialog.activeSelf);
		Assert.True (game.GearButton.gameObject.activeSelf && game.TimeBar.activeSelf && game.controlsArr [0].activeSelf);
		Host.Run (0.1f);
		Assert.True (game.totalTime < left);
		// Restart reloads the same scene with a new GameplayScript, and pressing home on that new
		// instance goes to MainMenu.
		game.restartButtonClicked ();
		Host.Run (0.1f);
		Assert.Equal ("Gameplay1", Application.loadedLevelName);
		Assert.NotSame (game, Find<GameplayScript> ());
		Find<GameplayScript> ().homeButtonClicked ();
		Host.Run (0.1f);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void PauseShowsNoAdOnceAdsAreBought ()
	{
		PlayerPrefs.SetInt ("Ads", 1);
		Play (1).pauseButtonClicked ();
		Assert.DoesNotContain ("Ads: interstitial Pause", Host.log);
	}

	[Fact]
	public void CameraFollowsTheTruckFromBehindOrRidesFixedOnIt ()
	{
		GameplayScript game = Play (1);
		Transform front = Find<JointScript> ().Front.transform;
		// With the front at (0, 50, 60), the following camera settles after 3 s at z 50, 10 units
		// behind, and about 4 to 5 units above in y.
		front.position = new Vector3 (0, 50, 60);
		Host.Run (3);
		Assert.Equal (50, game.transform.position.z, 0.01f);
		Assert.InRange (game.transform.position.y, 54, 55);
		// changeCamera parents the camera to the front, so moving the front to z 100 carries the
		// camera to 90 and keeps the 10-unit offset. A second call unparents it.
		game.changeCamera ();
		Assert.Same (front, game.transform.parent);
		front.position = new Vector3 (0, 50, 100);
		Host.Frame ();
		Assert.Equal (90, game.transform.position.z, 0.01f);
		game.changeCamera ();
		Assert.Null (game.transform.parent);
	}

	[Fact]
	public void ControlsCycleAndTheGearToggles ()
	{
		GameplayScript game = Play (1);
		Image button = game.ControlsButton.GetComponent<Image> ();
		// Each click flips between the two control sets and saves 2 or 1 in SelectedControls. The
		// button shows control1 while set 2 is active and control2 while set 1 is active.
		game.ControlSelectedButtonClicked ();
		Assert.False (game.controlsArr [0].activeSelf);
		Assert.True (game.controlsArr [1].activeSelf);
		Assert.Same (game.control1, button.sprite);
		Assert.Equal (2, PlayerPrefs.GetInt ("SelectedControls"));
		game.ControlSelectedButtonClicked ();
		Assert.True (game.controlsArr [0].activeSelf);
		Assert.Same (game.control2, button.sprite);
		Assert.Equal (1, PlayerPrefs.GetInt ("SelectedControls"));
		// The gear toggles IsForward between 0 and 1, showing gearR for reverse and gearF for
		// forward.
		game.GearButtonClicked ();
		Assert.Same (game.gearR, game.GearButton.sprite);
		Assert.Equal (0, PlayerPrefs.GetInt ("IsForward"));
		game.GearButtonClicked ();
		Assert.Same (game.gearF, game.GearButton.sprite);
		Assert.Equal (1, PlayerPrefs.GetInt ("IsForward"));
	}

	[Fact]
	public void CheckpointCountsABusOnceAndNeverAboveThree ()
	{
		Play (1);
		GameObject checkpoint = GameObject.Find ("CheckPoint");
		// The Joint collider does not count at the checkpoint; only the truck's Front does. A
		// second entry by the same bus adds nothing.
		checkpoint.SendMessage ("OnTriggerEnter", Host.Find ("Joint").collider);
		Assert.Equal (0, GameConstants.currentCheckPoint);
		Collider bus = Find<JointScript> ().Front.collider;
		checkpoint.SendMessage ("OnTriggerEnter", bus);
		checkpoint.SendMessage ("OnTriggerEnter", bus);
		Assert.Equal (1, GameConstants.currentCheckPoint);
		Assert.True (GameObject.Find ("CheckPointDone").audio.isPlaying);
		Host.Frame ();
		// The checkpoint object is gone one frame after it is passed.
		Assert.Null (GameObject.Find ("CheckPoint"));
		// A fresh Play with the counter already at 3 leaves it at 3, the cap.
		GameConstants.currentCheckPoint = 3;
		Play (1);
		GameObject.Find ("CheckPoint").SendMessage ("OnTriggerEnter", Find<JointScript> ().Front.collider);
		Assert.Equal (3, GameConstants.currentCheckPoint);
	}

	[Fact]
	public void CouplingTheTrailerOnceSwapsInTheFinalTruck ()
	{
		GameplayScript game = Play (1);
		JointScript truck = Find<JointScript> ();
		// The Front collider touching the joint changes nothing; only the Joint object's collider
		// couples the trailer.
		truck.SendMessage ("OnTriggerEnter", truck.Front.collider);
		Assert.True (truck.Front.activeSelf);
		// Coupling hides Front and Back and shows FinalTruck. It also reopens the objective with
		// the delivery text, marks the trailer attached and sets isForward to false.
		Couple (truck);
		Assert.False (truck.Front.activeSelf);
		Assert.False (truck.Back.activeSelf);
		Assert.True (truck.FinalTruck.activeSelf);
		Assert.True (game.ObjectiveDialog.activeSelf);
		Assert.Equal ("Transport cargo to its destination", game.objectiveText.text);
		Assert.True (game.isTrailerAttached);
		Assert.False (game.isForward);
		Host.Frame ();
		// Chekpoint is spelled as the scene names it, and it is removed one frame after coupling.
		Assert.Null (GameObject.Find ("Chekpoint"));
		// A second coupling leaves isForward false.
		Couple (truck);
		Assert.False (game.isForward);
		// GoOn shows the parking spot and points the smooth-follow camera at FinalTruck.
		truck.GoOn ();
		Assert.True (truck.ParkingPosition.activeSelf);
		Assert.Same (truck.FinalTruck.transform, game.GetComponent<SmoothFollowCSharp> ().target);
	}

	[Fact]
	public void NextLoadsTheFollowingLevelButNotPastTen ()
	{
		// A nonzero checkpoint count is set so the test can show that moving to the next level
		// resets it to 0.
		GameConstants.currentCheckPoint = 2;
		Play (4).NextButtonClicked ();
		Host.Run (0.1f);
		Assert.Equal ("Gameplay5", Application.loadedLevelName);
		Assert.Equal (5, PlayerPrefs.GetInt ("CurrentLevel"));
		Assert.Equal (0, GameConstants.currentCheckPoint);
		// From level 10, Next reloads Gameplay10 instead of going past it.
		Play (10).NextButtonClicked ();
		Host.Run (0.1f);
		Assert.Equal ("Gameplay10", Application.loadedLevelName);
	}

	[Fact]
	public void CargoOnTheTerrainFailsTheLevelOnce ()
	{
		GameplayScript game = Play (1);
		Couple (Find<JointScript> ());
		GameObject cargo = GameObject.Find ("Cargo");
		// The cargo reacts to the Terrain tag; the FinalTruck hit below shows that other colliders
		// are ignored.
		GameObject terrain = new GameObject ("Terrain", typeof (Collider)) { tag = "Terrain" };
		cargo.SendMessage ("OnCollisionEnter", new Collision { collider = Find<JointScript> ().FinalTruck.collider });
		Assert.False (game.LevelFailDialog.activeSelf);
		// Two terrain hits in a row fail the level only once. A single failure ad is logged, and
		// the cargo is destroyed by the next frame.
		cargo.SendMessage ("OnCollisionEnter", new Collision { collider = terrain.collider });
		cargo.SendMessage ("OnCollisionEnter", new Collision { collider = terrain.collider });
		Assert.True (game.LevelFailDialog.activeSelf);
		Assert.Single (Host.log, line => line == "Ads: screen Level1 Failed");
		Host.Frame ();
		Assert.Null (GameObject.Find ("Cargo"));
	}

	[Fact]
	public void FallenTruckRaisesTheCameraThenEndsTheGameAfterFiveStillSeconds ()
	{
		GameplayScript game = Play (1);
		SmoothFollowCSharp follow = game.GetComponent<SmoothFollowCSharp> ();
		float height = follow.height;
		Rigidbody front = Find<JointScript> ().Front.rigidbody;
		// The front is raised to y 10 and keeps moving at 3 units per second for 6 s. That lifts
		// the camera's follow height but does not fail the level.
		front.transform.position = new Vector3 (0, 10, 0);
		front.velocity = new Vector3 (3, 0, 0);
		Host.Run (6);
		Assert.True (follow.height > height);
		Assert.False (game.LevelFailDialog.activeSelf);
		// Once the truck is still, 4.9 s is not enough to fail and 5.1 s is, so the fail comes
		// after five still seconds.
		front.velocity = new Vector3 (0, 0, 0);
		Host.Run (4.9f);
		Assert.False (game.LevelFailDialog.activeSelf);
		Host.Run (0.2f);
		Assert.True (game.LevelFailDialog.activeSelf);
	}

	[Fact]
	public void SelectedTruckIsShownWithItsMapDotAndReleasedToPhysics ()
	{
		// Selected Bus 3 picks Truck3 and leaves Truck1 hidden, and the map dot under Truck3's
		// Front is enabled.
		PlayerPrefs.SetInt ("Selected Bus", 3);
		Open ("Gameplay1");
		FinalSelectedBus buses = Find<FinalSelectedBus> ();
		buses.SetSelectedBus ();
		Assert.Same (buses.Truck3, buses.selectedTruck);
		Assert.True (buses.Truck3.activeSelf);
		Assert.False (buses.Truck1.activeSelf);
		Transform front = buses.Truck3.transform.FindChild ("Front");
		Assert.True (front.FindChild ("playerdot").GetComponent<SpriteRenderer> ().enabled);
		// After this call, both the Front and Back rigidbodies of the chosen truck are
		// non-kinematic.
		buses.disableVehcileRigidBodyKinematic ();
		Assert.False (front.rigidbody.isKinematic);
		Assert.False (buses.Truck3.transform.FindChild ("Back").rigidbody.isKinematic);
	}

	[Fact]
	public void IntroHoldsTheCameraUntilTheGameStarts ()
	{
		Open ("Gameplay1");
		SmoothFollowCSharp follow = Find<SmoothFollowCSharp> ();
		// Right after opening, before the intro ends, the follow camera is off and GameStart is
		// inactive. enableSmoothFollowAndStartGame turns both on.
		Assert.False (follow.enabled);
		Assert.False (Host.Find ("GameStart").activeSelf);
		Find<GameStartingScript> ().enableSmoothFollowAndStartGame ();
		Assert.True (follow.enabled);
		Assert.True (Host.Find ("GameStart").activeSelf);
	}

	[Fact]
	public void GateOpensNearTheActiveTruckAndThePlaneAnimatesNearTheFinalTruck ()
	{
		Play (1);
		JointScript truck = Find<JointScript> ();
		Animator gate = GameObject.Find ("RightGate").GetComponent<Animator> ();
		Assert.True (gate.GetBool ("CloseRightGate"));
		// Placing the front 15 units before the gate in z opens the gate. The Colliding sound is
		// silent before coupling.
		truck.Front.transform.position = gate.transform.position + new Vector3 (0, 0, -15);
		Host.Frame ();
		Assert.True (gate.GetBool ("OpenRightGate"));
		Assert.Equal (0, GameObject.Find ("Colliding").audio.volume);
		// Coupling hides Front, so the gate closes again, and the Colliding volume rises to 0.4.
		Couple (truck);
		Host.Frame ();
		Assert.True (gate.GetBool ("CloseRightGate"));
		Assert.Equal (0.4f, GameObject.Find ("Colliding").audio.volume);
		Animation plane = GameObject.Find ("Plane").animation;
		Assert.False (plane.isPlaying);
		// The plane animation starts once FinalTruck is 30 units below the plane.
		truck.FinalTruck.transform.position = plane.transform.position + new Vector3 (0, -30, 0);
		Host.Frame ();
		Assert.True (plane.isPlaying);
	}
}
