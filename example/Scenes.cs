/*
 * Host runs these builders by scene name whenever a scene loads. Each builder makes plain
 * GameObjects through Make and fills the scripts' public fields at once. Host calls Awake only
 * after the builder returns, so every reference is in place before any script wakes. Gameplay
 * serves all ten level scenes and builds four trucks through Truck, all sharing one parking place.
 * Objects passed through Hidden stay in the scene, but FindObjectOfType, GameObject.Find and the
 * frame updates skip them while they are inactive. Intro needs a loaded Gameplay scene, because it
 * looks up that scene's buses and intro scripts.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes, built in code with the objects, names, tags and inspector references the scripts use.
/// Art is blank.
/// </summary>
public static class Scenes
{
	public static void RegisterAll ()
	{
		Host.Register ("MainMenu", MainMenu);
		// The Loading scene holds nothing but one object carrying LoadingScript.
		Host.Register ("Loading", () => Make ("Loading", null, typeof (LoadingScript)));
		Host.Register ("LevelSelection", LevelSelection);
		// All ten level scenes share one builder. Registration order fixes the indexes used by
		// Application.LoadLevel(int) and loadedLevel: MainMenu 0, Loading 1, LevelSelection 2,
		// Gameplay1 3 through Gameplay10 12, and GamePlay 13.
		for (int level = 1; level <= 10; level++) {
			Host.Register ("Gameplay" + level, Gameplay);
		}
		// "GamePlay" differs from "Gameplay1" and the others by more than case, and the scene
		// dictionary compares keys exactly, so this is a separate scene built by RunnerScene.
		Host.Register ("GamePlay", RunnerScene);
	}

	/// <summary>
	/// The intro's animation events, then one frame.
	/// </summary>
	public static void Intro ()
	{
		// FindObjectOfType only sees active objects, so this needs a loaded Gameplay scene;
		// anywhere else it gives null and the next line throws. The Buses object itself is active
		// even though all four trucks are hidden.
		FinalSelectedBus buses = UnityEngine.Object.FindObjectOfType<FinalSelectedBus> ();
		buses.SetSelectedBus ();
		UnityEngine.Object.FindObjectOfType<GameStartingScript> ().enableSmoothFollowAndStartGame ();
		buses.disableVehcileRigidBodyKinematic ();
		// One frame runs Awake and Start for any component that has not run them yet, then one
		// Update and LateUpdate.
		Host.Frame ();
	}

	static GameObject Make (string name, GameObject parent, params Type[] types)
	{
		GameObject gameObject = new GameObject (name, types);
		if (parent != null) {
			// Setting the parent keeps the new object at its world position, which is the origin.
			// A child made under the truck root at (0, 50, 0) therefore gets localPosition (0,
			// -50, 0) and stays at the origin until its own position is set.
			gameObject.transform.parent = parent.transform;
		}
		return gameObject;
	}

	static T Add<T> (string name, GameObject parent) where T : Component
	{
		return Make (name, parent, typeof (T)).GetComponent<T> ();
	}

	static GameObject Hidden (GameObject gameObject)
	{
		// A hidden object stays in Host's list, so Host.Find still reaches it, but it gets no
		// Update and is skipped by FindObjectOfType and GameObject.Find.
		gameObject.SetActive (false);
		return gameObject;
	}

	static RectTransform Button (string name, GameObject parent)
	{
		// Passing RectTransform makes the constructor build a RectTransform as the object's
		// transform, which is what makes this cast valid.
		return (RectTransform)Make (name, parent, typeof (RectTransform), typeof (Animator)).transform;
	}

	static void Sounds (GameObject parent, params string[] names)
	{
		foreach (string name in names) {
			// Each sound gets its own object named as given, so scripts can reach it through
			// GameObject.Find(name).audio.
			Make (name, parent, typeof (AudioSource));
		}
	}

	static void MainMenu ()
	{
		Sounds (null, "buttonclick");
		GameObject camera = Make ("Main Camera", null, typeof (Camera), typeof (MoveTowardsHome));
		camera.tag = "MainCamera";
		MoveTowardsHome move = camera.GetComponent<MoveTowardsHome> ();
		move.speed = 30;
		move.currentSpeed = 2;
		move.stable = Make ("stable", null);
		move.secondStable = Make ("secondStable", null);
		move.thirdStable = Make ("thirdStable", null);
		move.fourthStable = Make ("fourthStable", null);
		// Only secondStable is moved: it sits at (20, 5, 0), and its 90 degree turn about y makes
		// its forward point along +x.
		move.secondStable.transform.position = new Vector3 (20, 5, 0);
		move.secondStable.transform.localEulerAngles = new Vector3 (0, 90, 0);
		GameObject canvas = Make ("Canvas", null, typeof (NextAnim));
		// MainMenuScript is added after construction. This still works, because its Awake waits
		// for the Awaken pass in Host.Load.
		MainMenuScript menu = canvas.AddComponent<MainMenuScript> ();
		menu.PlayButton = Button ("play", canvas);
		menu.RateButton = Button ("rate", canvas);
		menu.MoreButton = Button ("more", canvas);
		menu.RemoveAds = Button ("removeads", canvas);
		menu.Invite = Button ("invite", canvas);
		// The carselection button gets no field on the menu, only a UIClickListener.
		Button ("carselection", canvas).gameObject.AddComponent<UIClickListener> ();
		// RateDialog is left active, with four buttons as its children.
		menu.RateDialog = Make ("RateDialog", canvas);
		foreach (string name in new[] { "RateLogo", "RateButton", "NotnowButton", "FeedBackButton" }) {
			Button (name, menu.RateDialog);
		}
		Make ("DoNotHaveXps", canvas, typeof (HideDoNotHaveXpsDialogue));
	}

	static void LevelSelection ()
	{
		Sounds (null, "buttonclick", "ScrollSound");
		GameObject canvas = Make ("Canvas", null, typeof (NextAnim), typeof (LevelSelectionScript), typeof (LevelSelectionStarScript));
		LevelSelectionScript selection = canvas.GetComponent<LevelSelectionScript> ();
		// Index i holds the sprite named "Level" + (i + 1), so index 0 is Level1; Program prints
		// this name as the level shown.
		selection.LevelImages = Enumerable.Range (1, 10).Select (i => new Sprite { name = "Level" + i }).ToArray ();
		selection.CurrentLevelImage = Add<Image> ("LevelImage", canvas);
		selection.LockedImage = Add<Image> ("Locked", canvas);
		selection.SelectButton = Button ("Selectbutton", canvas).gameObject;
		Button ("Left", canvas);
		Button ("Right", canvas);
		Button ("backButton", canvas);
		selection.stars = new GameObject[10];
		for (int level = 0; level < 10; level++) {
			selection.stars [level] = Make ("Stars" + (level + 1), canvas);
			for (int star = 0; star < 4; star++) {
				// Each of the rows Stars1 to Stars10 has four Image children, Star0 to Star3, and
				// only Star0 starts enabled.
				Add<Image> ("Star" + star, selection.stars [level]).enabled = star == 0;
			}
		}
		// Both scripts hold the same array, so they see the same ten row objects.
		canvas.GetComponent<LevelSelectionStarScript> ().Stars = selection.stars;
	}

	static void Gameplay ()
	{
		Sounds (null, "buttonclick", "HornSound", "GPSound", "LevelFailSound", "LevelCompleteSound", "jointSound", "CheckPointDone", "Colliding");
		// The gameplay music, and both engine sources below, are already playing when the scene
		// finishes building.
		GameObject.Find ("GPSound").audio.Play ();
		GameObject engine = Make ("EngineSounds", null, typeof (AllEngineSounds));
		Sounds (engine, "EngineIdle", "EngineRun");
		engine.GetComponentsInChildren<AudioSource> ().ToList ().ForEach (s => s.Play ());
		Make ("MAIN", null);
		Make ("Player", null);
		// Limits are 120 + 30 * i seconds: index 0 (level 1) is 120 and index 9 (level 10) is 390.
		// StarClass reads index CurrentLevel - 1, so level 1 gives 3 stars at 60 s or less, 2
		// stars at 90 s or less, and 1 star otherwise.
		Make ("Level", null, typeof (LevelInfoScript)).GetComponent<LevelInfoScript> ().TrainingLevelTimer = Enumerable.Range (0, 10).Select (i => 120 + 30 * i).ToArray ();
		Make ("Intro", null, typeof (GameStartingScript));
		Make ("MapCamera", null, typeof (FollowCam));
		Make ("Horses", null, typeof (Materials));

		GameObject canvas = Make ("Canvas", null);
		// Camera, SmoothFollowCSharp and GameplayScript share one object, so
		// GetComponent<SmoothFollowCSharp> called on the GameplayScript finds the follow script.
		GameObject camera = Make ("Main Camera", null, typeof (Camera), typeof (SmoothFollowCSharp), typeof (GameplayScript));
		camera.tag = "MainCamera";
		GameplayScript game = camera.GetComponent<GameplayScript> ();
		game.MainCamera = camera;
		game.ObjectiveDialog = Make ("ObjectiveDialog", canvas);
		game.objectiveText = Add<Text> ("ObjectiveText", game.ObjectiveDialog);
		game.pauseDialog = Hidden (Make ("PauseDialog", canvas));
		game.LevelFailDialog = Hidden (Make ("LevelFailDialog", canvas));
		game.GameOverText = Add<Text> ("GameOverText", game.LevelFailDialog);
		game.LevelCompleteDialog = Hidden (Make ("LevelCompleteDialog", canvas));
		game.Stars = Make ("Stars", game.LevelCompleteDialog, typeof (Animator));
		// controls and controlsArr refer to one array, so changing an element through either field
		// shows in both.
		game.controls = game.controlsArr = new[] { Hidden (Make ("Steering", canvas)), Hidden (Make ("Arrows", canvas)) };
		game.ControlsButton = Make ("ControlsButton", canvas, typeof (Image));
		game.control1 = new Sprite { name = "control1" };
		game.control2 = new Sprite { name = "control2" };
		game.PauseButton = Make ("PauseButton", canvas);
		game.remainingControls = new[] { game.PauseButton, game.ControlsButton, Make ("CameraButton", canvas) };
		game.TimeBar = Make ("TimeBar", canvas);
		game.TimeText = Add<Text> ("TimeText", game.TimeBar);
		game.GearButton = Add<Image> ("GearButton", canvas);
		game.gearF = new Sprite { name = "gearF" };
		game.gearR = new Sprite { name = "gearR" };
		game.EvadeUI = Hidden (Make ("EvadeUI", canvas));
		game.Map = Make ("Map", canvas, typeof (Danddi));
		Make ("HelpButton", canvas, typeof (HelpText)).GetComponent<HelpText> ().helpMe = Hidden (Make ("HelpDialog", canvas));
		Make ("GameStart", canvas);

		// The one parking place is hidden at (0, 50, 400), and Truck hands it to all four trucks.
		GameObject parking = Hidden (Make ("ParkingPosition", null, typeof (Collider), typeof (ParkingScript)));
		parking.transform.position = new Vector3 (0, 50, 400);
		parking.GetComponent<ParkingScript> ().parkingfill = Add<Image> ("ParkingFill", canvas);
		FinalSelectedBus buses = Make ("Buses", null, typeof (FinalSelectedBus)).GetComponent<FinalSelectedBus> ();
		// Trucks are created in the order Truck1 to Truck4, so a search by name in creation order
		// reaches Truck1's parts first.
		GameObject[] trucks = Enumerable.Range (1, 4).Select (i => Truck ("Truck" + i, parking, game.LevelFailDialog)).ToArray ();
		buses.Truck1 = trucks [0];
		buses.Truck2 = trucks [1];
		buses.Truck3 = trucks [2];
		buses.Truck4 = trucks [3];
		JointScript truck = trucks [0].GetComponent<JointScript> ();
		// The camera starts out following Truck1's Front. Like the gate and the plane below, it is
		// wired to Truck1 only.
		camera.GetComponent<SmoothFollowCSharp> ().target = truck.Front.transform;

		// CheckPoint at (0, 50, 100) carries a collider and the checkpoint script, while Chekpoint
		// at (0, 50, 190) is a bare object that only marks a position.
		Make ("CheckPoint", null, typeof (Collider), typeof (CheckPointCollisionCheck)).transform.position = new Vector3 (0, 50, 100);
		Make ("Chekpoint", null).transform.position = new Vector3 (0, 50, 190);
		RightGateAnimations gate = Make ("RightGate", null, typeof (Animator), typeof (RightGateAnimations)).GetComponent<RightGateAnimations> ();
		gate.transform.position = new Vector3 (10, 50, 300);
		gate.normalTruckWithoutTrailer = truck.Front;
		gate.finalTruckWithTrailer = truck.FinalTruck;
		CheckCollisionWithPlane plane = Make ("Plane", null, typeof (Animation), typeof (CheckCollisionWithPlane)).GetComponent<CheckCollisionWithPlane> ();
		plane.transform.position = new Vector3 (0, 80, 350);
		plane.finalTruck = truck.FinalTruck;
	}

	static GameObject Truck (string name, GameObject parking, GameObject failDialog)
	{
		// The root is placed at (0, 50, 0) before any child exists, so each child made afterwards
		// keeps its world position at the origin, as Make explains.
		GameObject truck = Hidden (Make (name, null, typeof (JointScript)));
		truck.transform.position = new Vector3 (0, 50, 0);
		JointScript joint = truck.GetComponent<JointScript> ();
		joint.Front = Make ("Front", truck, typeof (Rigidbody), typeof (Collider), typeof (FallenCarTest));
		joint.Front.tag = "Bus";
		// Front and Back both start kinematic.
		joint.Front.rigidbody.isKinematic = true;
		joint.Front.GetComponent<FallenCarTest> ().gameOverDialog = failDialog;
		Add<SpriteRenderer> ("playerdot", joint.Front).enabled = false;
		RotateWheels wheel = Make ("Wheel", joint.Front, typeof (WheelCollider), typeof (RotateWheels)).GetComponent<RotateWheels> ();
		// RotateWheels is pointed at the WheelCollider on its own object.
		wheel.wheel = wheel.GetComponent<WheelCollider> ();
		joint.Back = Make ("Back", truck, typeof (Rigidbody));
		joint.Back.rigidbody.isKinematic = true;
		// Set after parenting, this puts Back at world (0, 50, 200). The Joint and FrontPos made
		// under Back stay at the world origin.
		joint.Back.transform.localPosition = new Vector3 (0, 0, 200);
		Make ("Joint", joint.Back, typeof (Collider)).tag = "Joint";
		joint.FrontPos = Make ("FrontPos", joint.Back);
		// FinalTruck starts hidden. It is tagged Bus like Front and sits at the same local spot as
		// Back.
		joint.FinalTruck = Hidden (Make ("FinalTruck", truck, typeof (Collider)));
		joint.FinalTruck.tag = "Bus";
		joint.FinalTruck.transform.localPosition = new Vector3 (0, 0, 200);
		Make ("Cargo", joint.FinalTruck, typeof (Collider), typeof (ObjectDropScript));
		joint.ParkingPosition = parking;
		return truck;
	}

	static void RunnerScene ()
	{
		Sounds (null, "Music", "Crowd", "Click", "GunSound", "TimeSound");
		Make ("Player", null);
		Make ("Coin", null, typeof (HudRotateCoin));
		// splineMove starts switched off.
		Make ("Citizen", null, typeof (CitizenRunScript), typeof (SWS.splineMove), typeof (EnableSplineMove)).GetComponent<SWS.splineMove> ().enabled = false;
		Make ("Hurdle", null, typeof (HurdleCrossCheck), typeof (HurldeCollision));
		Make ("Passenger", null, typeof (DropPassenger), typeof (PrefabGenerator));
		GameObject canvas = Make ("Canvas", null, typeof (DialoguesEventListener));
		canvas.GetComponent<DialoguesEventListener> ().pauseMenu = Make ("PauseMenu", canvas);
	}
}
