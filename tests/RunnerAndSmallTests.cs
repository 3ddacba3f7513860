/*
 * Covers the runner scene's pause menu, sound settings, scene chain and reset of run totals, then
 * checks several small behaviours across the Gameplay1, GamePlay and MainMenu scenes. The Next
 * helper opens the runner scene afresh with a chosen Scene value and presses next. It then lets
 * the load happen and returns the loaded scene and the saved Scene joined by a space.
 */
using UnityEngine;
using Xunit;

public class RunnerAndSmallTests : GameTest
{
	[Fact]
	public void RunnerSceneOpensWithSoundAndPausesOnlyOnce ()
	{
		// Muted, paused audio is preset so the test can see that opening the scene restores volume
		// 1 and unpauses.
		AudioListener.volume = 0;
		AudioListener.pause = true;
		Open ("GamePlay");
		DialoguesEventListener menu = Find<DialoguesEventListener> ();
		Assert.Equal (1, AudioListener.volume);
		Assert.False (AudioListener.pause);
		Assert.True (GameObject.Find ("Music").audio.isPlaying);
		Assert.False (menu.pauseMenu.activeSelf);
		// A second pause while already paused logs no second ad.
		menu.pauseClicked ();
		menu.pauseClicked ();
		Assert.Single (Host.log, line => line == "Ads: interstitial Pause");
		Assert.Equal (0, Time.timeScale);
		Assert.True (AudioListener.pause);
		Assert.True (menu.pauseMenu.activeSelf);
		Assert.True (GameObject.Find ("Click").audio.isPlaying);
		menu.resumeClicked ();
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, AudioListener.volume);
		Assert.False (menu.pauseMenu.activeSelf);
		menu.startGame ();
		Assert.True (GameObject.Find ("GunSound").audio.isPlaying);
	}

	[Fact]
	public void MutedRunnerScenePlaysNoMusicAndNoClicks ()
	{
		// A true music flag silences both the music and the click sound.
		PlayerPrefsX.SetBool ("music", true);
		Open ("GamePlay");
		Find<DialoguesEventListener> ().pauseClicked ();
		Assert.False (GameObject.Find ("Music").audio.isPlaying);
		Assert.False (GameObject.Find ("Click").audio.isPlaying);
	}

	static string Next (string scene)
	{
		Open ("GamePlay");
		PlayerPrefs.SetString ("Scene", scene);
		Find<DialoguesEventListener> ().nextClicked ();
		Host.Frame ();
		return Application.loadedLevelName + " " + PlayerPrefs.GetString ("Scene");
	}

	[Fact]
	public void NextFollowsTheSceneChainWhereTheNextSceneIsUnlocked ()
	{
		// GamePlay leads to scene2, and scene2 goes on to scene3 only with Scene3Unlocked;
		// otherwise GamePlay reloads. scene4 and unknown names reload GamePlay with Scene
		// unchanged, and scene5 also resets Scene to GamePlay.
		Assert.Equal ("scene2 scene2", Next ("GamePlay"));
		Assert.Equal ("GamePlay scene2", Next ("scene2"));
		PlayerPrefs.SetInt ("Scene3Unlocked", 1);
		Assert.Equal ("scene3 scene3", Next ("scene2"));
		Assert.Equal ("GamePlay scene4", Next ("scene4"));
		Assert.Equal ("GamePlay GamePlay", Next ("scene5"));
		Assert.Equal ("GamePlay nowhere", Next ("nowhere"));
	}

	[Fact]
	public void HomeAndRestartClearTheRunsTotals ()
	{
		Open ("GamePlay");
		DialoguesEventListener menu = Find<DialoguesEventListener> ();
		PlayerPrefs.SetInt ("CoinsCount", 7);
		HurdleCrossCheck.counter = 2;
		menu.pauseClicked ();
		// Restart sets the time scale back to 1 and clears CoinsCount and
		// HurdleCrossCheck.counter. Home later clears TotalCalculation and
		// HurldeCollision.counter.
		menu.restartClicked ();
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (0, PlayerPrefs.GetInt ("CoinsCount"));
		Assert.Equal (0, HurdleCrossCheck.counter);
		Host.Frame ();
		Assert.Equal ("GamePlay", Application.loadedLevelName);
		Assert.NotSame (menu, Find<DialoguesEventListener> ());
		PlayerPrefs.SetInt ("TotalCalculation", 9);
		HurldeCollision.counter = 3;
		Find<DialoguesEventListener> ().homeClicked ();
		Host.Frame ();
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.Equal (0, PlayerPrefs.GetInt ("TotalCalculation"));
		Assert.Equal (0, HurldeCollision.counter);
	}

	[Fact]
	public void SmallBehavioursDoWhatTheirCodeSays ()
	{
		Open ("Gameplay1");
		Find<FinalSelectedBus> ().SetSelectedBus ();
		GameplayScript game = Find<GameplayScript> ();
		game.transform.localPosition = new Vector3 (1, 2, 3);
		// 60 rpm is one turn per second, so 0.1 s turns the wheel 36 degrees.
		Host.Find ("Wheel").GetComponent<WheelCollider> ().rpm = 60;
		Host.Run (0.1f);
		Assert.Equal (36, Host.Find ("Wheel").transform.localEulerAngles.x, 0.1f);
		// The map camera sits 20 units above and 40 further along z than the camera at (1, 2, 3),
		// and the map turns to 90 degrees.
		Assert.Equal (new Vector3 (1, 22, 43), GameObject.Find ("MapCamera").transform.localPosition);
		Assert.Equal (90, game.Map.transform.localEulerAngles.y, 0.1f);
		HelpText help = Find<HelpText> ();
		help.showHelpMe ();
		Assert.True (help.helpMe.activeSelf);
		help.disableHelpMe ();
		Assert.False (help.helpMe.activeSelf);
		Assert.Equal ("Reach the final checkpoint within given time!!!", Find<LevelInfoScript> ().GetTrainingObjectiveText (2));

		Open ("GamePlay");
		Host.Run (0.1f);
		// The coin is expected to have turned back by 100 × 6 × Host.step degrees, so its angle is
		// 360 minus that.
		Assert.Equal (360 - 100 * 6 * Host.step, GameObject.Find ("Coin").transform.localEulerAngles.y, 0.1f);
		Find<EnableSplineMove> ().startSplineMove ();
		Assert.True (Find<SWS.splineMove> ().enabled);

		Open ("MainMenu");
		Find<NextAnim> ().PlayAnim ();
		Assert.True (Find<MainMenuScript> ().PlayButton.GetComponent<Animator> ().GetBool ("start"));
		Find<HideDoNotHaveXpsDialogue> ().hideDialogue ();
		Assert.False (Host.Find ("DoNotHaveXps").activeSelf);
	}
}
