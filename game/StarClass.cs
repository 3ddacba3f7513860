using UnityEngine;

public class StarClass
{
	public static int timeOfMissionCompleted;
	public static int numberOfStars;

	/// <summary>
	/// Rates the finished level against its time limit and keeps the best rating under
	/// "Level" + CurrentLevel + "Stars", which LevelSelectionStarScript shows.
	/// </summary>
	public static void starMethod ()
	{
		int currentLevel = PlayerPrefs.GetInt ("CurrentLevel", 1);
		int limit = GameObject.FindObjectOfType<LevelInfoScript> ().TrainingLevelTimer [currentLevel - 1];
		if (timeOfMissionCompleted <= limit * 0.5f) {
			numberOfStars = 3;
		} else if (timeOfMissionCompleted <= limit * 0.75f) {
			numberOfStars = 2;
		} else {
			numberOfStars = 1;
		}
		if (numberOfStars > PlayerPrefs.GetInt ("Level" + currentLevel + "Stars")) {
			PlayerPrefs.SetInt ("Level" + currentLevel + "Stars", numberOfStars);
		}
	}
}
