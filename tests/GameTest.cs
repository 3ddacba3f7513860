using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh in the example's scenes: no objects, cleared PlayerPrefs and the
/// game's statics as at launch.
/// </summary>
public abstract class GameTest
{
	protected GameTest ()
	{
		Scenes.RegisterAll ();
		Host.Reset ();
		GameConstants.currentCheckPoint = 0;
		GameConstants.inGame = false;
		GameConstants.wasInGamePlay = false;
		GameConstants.AdShowTime = 0;
	}

	protected static T Find<T> ()
	{
		return UnityEngine.Object.FindObjectOfType<T> ();
	}

	protected static void Open (string scene)
	{
		Host.Load (scene);
		Host.Frame ();
	}

	/// <summary>
	/// Opens the level, plays the intro and presses OK on the objective.
	/// </summary>
	protected static GameplayScript Play (int level)
	{
		PlayerPrefs.SetInt ("CurrentLevel", level);
		Open ("Gameplay" + level);
		Scenes.Intro ();
		GameplayScript game = Find<GameplayScript> ();
		game.okButtonClicked ();
		return game;
	}

	protected static void Couple (JointScript truck)
	{
		truck.SendMessage ("OnTriggerEnter", Host.Find ("Joint").collider);
	}

	protected static void AssertPulses (Transform button)
	{
		float[] scales = Enumerable.Range (0, 60).Select (i => { Host.Frame (); return button.localScale.x; }).ToArray ();
		Assert.True (scales.Max () > 1.04f && scales.Min () < 1.01f);
	}
}
