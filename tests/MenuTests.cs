/*
 * Exercises the menu scenes: the main menu's opening ads, rate dialog, button tweens and buttons,
 * the level selection carousel and its stars, and the menu camera glide. Each test opens a scene
 * with Open and acts through the scene's script methods. It then checks GameObject state,
 * PlayerPrefs values, the loaded scene name and lines in Host.log, where ads, URL opens and device
 * calls are recorded.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MainMenuOpensWithItsAdAndTweensTheButtonsIn ()
	{
		Open ("MainMenu");
		MainMenuScript menu = Find<MainMenuScript> ();
		Assert.False (menu.RateDialog.activeSelf);
		Assert.Contains ("Ads: interstitial MainMenu", Host.log);
		// After 4 s the tweens have finished at these anchored positions, and the play button
		// keeps pulsing in scale.
		Host.Run (4);
		Assert.Equal (111.0f, menu.PlayButton.anchoredPosition.x, 0.001f);
		Assert.Equal (-31.9f, menu.PlayButton.anchoredPosition.y, 0.001f);
		Assert.Equal (-266.0f, menu.RemoveAds.anchoredPosition.y, 0.001f);
		Assert.True (menu.RemoveAds.gameObject.activeSelf);
		AssertPulses (menu.PlayButton);
	}

	[Fact]
	public void RateDialogComesEveryThirdStartUntilRated ()
	{
		// A ShowRateDialog value of 3 shows the dialog and hides Play, and Not Now swaps them
		// back. The next opening shows no dialog, and at 6 the dialog stays hidden once
		// AlreadyRated is 1.
		PlayerPrefs.SetInt ("ShowRateDialog", 3);
		Open ("MainMenu");
		MainMenuScript menu = Find<MainMenuScript> ();
		Assert.True (menu.RateDialog.activeSelf);
		Assert.False (menu.PlayButton.gameObject.activeSelf);
		menu.NotNowButtonClicked ();
		Assert.False (menu.RateDialog.activeSelf);
		Assert.True (menu.PlayButton.gameObject.activeSelf);
		Open ("MainMenu");
		Assert.False (Find<MainMenuScript> ().RateDialog.activeSelf);
		PlayerPrefs.SetInt ("ShowRateDialog", 6);
		PlayerPrefs.SetInt ("AlreadyRated", 1);
		Open ("MainMenu");
		Assert.False (Find<MainMenuScript> ().RateDialog.activeSelf);
	}

	[Fact]
	public void MenuAdsFollowTheRatingTheReturnFromPlayAndBoughtAds ()
	{
		PlayerPrefs.SetInt ("AlreadyRated", 1);
		// Returning from gameplay with the app already rated shows the BackToMenu ad in place of
		// the MainMenu one.
		GameConstants.wasInGamePlay = true;
		Open ("MainMenu");
		Assert.Contains ("Ads: interstitial BackToMenu", Host.log);
		Assert.DoesNotContain ("Ads: interstitial MainMenu", Host.log);
		// Once Ads is 1, neither a return from gameplay nor a plain opening logs any interstitial.
		PlayerPrefs.SetInt ("Ads", 1);
		Host.log.Clear ();
		GameConstants.wasInGamePlay = true;
		Open ("MainMenu");
		Open ("MainMenu");
		Assert.DoesNotContain (Host.log, line => line.StartsWith ("Ads: interstitial"));
	}

	[Fact]
	public void PlayGoesThroughLoadingIntoLevelSelection ()
	{
		Open ("MainMenu");
		// Play sounds the click, then passes through Loading for one frame before LevelSelection.
		Find<MainMenuScript> ().PlayButtonClicked ();
		Assert.True (GameObject.Find ("buttonclick").audio.isPlaying);
		Host.Frame ();
		Assert.Equal ("Loading", Application.loadedLevelName);
		Host.Frame ();
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void MenuButtonsRateOpenAddressesAskTheDeviceAndLeave ()
	{
		PlayerPrefs.SetInt ("ShowRateDialog", 3);
		Open ("MainMenu");
		MainMenuScript menu = Find<MainMenuScript> ();
		menu.RatebuttonClicked ();
		Assert.Equal (1, PlayerPrefs.GetInt ("AlreadyRated"));
		Assert.False (menu.RateDialog.activeSelf);
		menu.MoreAppsButtonClicked ();
		// More Apps opens two addresses, and each is recorded as an OpenURL line.
		Assert.Equal (2, Host.log.Count (line => line.StartsWith ("OpenURL https://")));
		menu.FeedBackButtonClicked ();
		Assert.Contains (Host.log, line => line.StartsWith ("Android com.oas.emailcompose.EmailActivity.sendEmail(Feedback, "));
		menu.InviteFriendsButtonClick ();
		Assert.Contains (Host.log, line => line.StartsWith ("Ads: app invite"));
		// Pressing Escape on the main menu triggers the exit ad.
		Host.Press (KeyCode.Escape);
		Host.Frame ();
		Assert.Contains ("Ads: exit ad MainMenu", Host.log);
		menu.CarSelectionButtonClicked ();
		Host.Run (0.1f);
		Assert.Equal ("TaxiSelection", Application.loadedLevelName);
	}

	[Fact]
	public void RemoveAdsStaysUnpaidUntilThePurchaseSucceeds ()
	{
		Open ("MainMenu");
		MainMenuScript menu = Find<MainMenuScript> ();
		// Clicking the button alone leaves Ads at 0. Only PurchaseSuccessful with remove_ads sets
		// it to 1 and hides the button. The button then stays hidden, and the menu ad is
		// suppressed on the next opening.
		menu.RemoveAdsButtonClicked ();
		Host.Run (1);
		Assert.Equal (0, PlayerPrefs.GetInt ("Ads"));
		Assert.True (menu.RemoveAds.gameObject.activeSelf);
		menu.PurchaseSuccessful ("remove_ads");
		Assert.Equal (1, PlayerPrefs.GetInt ("Ads"));
		Assert.False (menu.RemoveAds.gameObject.activeSelf);
		Host.log.Clear ();
		Open ("MainMenu");
		Assert.False (Find<MainMenuScript> ().RemoveAds.gameObject.activeSelf);
		Assert.DoesNotContain ("Ads: interstitial MainMenu", Host.log);
	}

	[Fact]
	public void LevelSelectionOpensOnTheHighestUnlockedWrapsAndLocks ()
	{
		PlayerPrefs.SetInt ("TotalLevelsUnlocked", 3);
		Open ("LevelSelection");
		LevelSelectionScript selection = Find<LevelSelectionScript> ();
		// With 3 levels unlocked, the carousel opens on Level3. One Right reaches level 4, which
		// is locked, so the select button hides and Select does nothing.
		Assert.Equal ("Level3", selection.CurrentLevelImage.sprite.name);
		selection.RightButtonClicked ();
		Assert.True (selection.LockedImage.gameObject.activeSelf);
		Assert.False (selection.SelectButton.activeSelf);
		selection.SelectButtonClicked ();
		Host.Frame ();
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
		// From level 4, six clicks reach 10 and the seventh wraps to 1. Left from 1 wraps back to
		// 10, which is locked.
		for (int i = 0; i < 7; i++) {
			selection.RightButtonClicked ();
		}
		Assert.Equal ("Level1", selection.CurrentLevelImage.sprite.name);
		Assert.True (selection.SelectButton.activeSelf);
		selection.LeftButtonClicked ();
		Assert.Equal ("Level10", selection.CurrentLevelImage.sprite.name);
		Assert.False (selection.SelectButton.activeSelf);
		// Eight Lefts from 10 land on level 2, which loads as Gameplay2 and becomes CurrentLevel.
		for (int i = 0; i < 8; i++) {
			selection.LeftButtonClicked ();
		}
		selection.SelectButtonClicked ();
		Host.Run (0.1f);
		Assert.Equal (2, PlayerPrefs.GetInt ("CurrentLevel"));
		Assert.Equal ("Gameplay2", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectionBackReturnsToTheMenu ()
	{
		Open ("LevelSelection");
		Find<LevelSelectionScript> ().BackButtonClicked ();
		Host.Run (0.1f);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectionShowsSavedStarsOfUnlockedLevelsOnly ()
	{
		PlayerPrefs.SetInt ("TotalLevelsUnlocked", 3);
		PlayerPrefs.SetInt ("Level1Stars", 1);
		PlayerPrefs.SetInt ("Level2Stars", 3);
		PlayerPrefs.SetInt ("Level3Stars", 2);
		Open ("LevelSelection");
		GameObject[] stars = Find<LevelSelectionStarScript> ().Stars;
		// Child images 1 to 3 of each of the first three groups are counted as lit stars, and they
		// match the saved 1, 3 and 2. Groups for locked levels are inactive.
		int[] lit = stars.Take (3).Select (group => Enumerable.Range (1, 3).Count (i => group.transform.GetChild (i).GetComponent<Image> ().enabled)).ToArray ();
		Assert.Equal (new[] { 1, 3, 2 }, lit);
		Assert.All (stars.Skip (3), group => Assert.False (group.activeSelf));
	}

	[Fact]
	public void MenuCameraGlidesToTheChosenViewpointAndItsButtonPulses ()
	{
		Open ("MainMenu");
		MoveTowardsHome move = Find<MoveTowardsHome> ();
		// After 5 s the camera is within 0.1 of secondStable and faces 90 degrees in yaw, and the
		// carselection button pulses.
		move.nextMovement (1);
		Host.Run (5);
		Assert.InRange (Vector3.Distance (Camera.main.transform.position, move.secondStable.transform.position), 0, 0.1f);
		Assert.Equal (90, Camera.main.transform.eulerAngles.y, 0.1f);
		AssertPulses (GameObject.Find ("carselection").transform);
	}
}
