/*
 * Holds per-mode time limits and objective texts for three training modes. In Awake, the loaded
 * scene's name decides which PlayerPrefs key supplies the level number and which prefix labels it,
 * such as "Drive Test-2". GameplayScript reads TrainingLevelTimer by level number minus one. The
 * objective getters return entries from fixed three-item arrays.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelInfoScript : MonoBehaviour {

    /// <summary>
    /// Seconds per level, indexed from 0, set in the inspector.
    /// </summary>
    public int[] TrainingLevelTimer;
    public int[] DrivingLevelTimer;
    public int[] ShootingLevelTimer;
    public Text Leveno;
    public Text ObjText;
    string[] TrainingObjectiveText = new string[] { "Reach the first checkpoint within given time!!!", "Reach the second checkpoint within given time!!!",
                                                    "Reach the final checkpoint within given time!!!"}; 
    int currentLevel;
    string[] DrivingObjectiveText = new string[] { "Complete your first drive with minimum damage and within given time!!!", "Complete your second drive with minimum damage and within given time!!!",
                                                    "Complete your third drive with minimum damage and within given time!!!"};

    string[] ShootingObjectiveText = new string[] { "Shoot the maximum terrorists with minimum 60% accuracy!!!", "Shoot and save the civilians from barbaric target killers with minimum 70% accuracy",
                                                    "Shoot and kill the kidnappers to save hostages with minimum 90% accuracy"};


    /// <summary>
    /// If the scene name matches none of the three, currentLevel stays 0 and the label is left
    /// unchanged.
    /// </summary>
    void Awake()
    {
        if (Application.loadedLevelName == "Physical Training")
        {
            currentLevel = PlayerPrefs.GetInt("CurrentLevel", 1);
            Leveno.text = "Checkpoint-" + currentLevel;
        }

        else if (Application.loadedLevelName == "driving_training")
        {
            currentLevel = PlayerPrefs.GetInt("CurrentCarLevel", 1);
            Leveno.text = "Drive Test-" + currentLevel;
        }

        else if (Application.loadedLevelName == "Shooting Range")
        {
            currentLevel = PlayerPrefs.GetInt("CurrentShootingLevel", 1);
            Leveno.text = "Shooting Test-" + currentLevel;
        }
    }

    /// <summary>
    /// Index is zero-based; valid values are 0 to 2, and anything else throws
    /// IndexOutOfRangeException.
    /// </summary>
    public string GetTrainingObjectiveText(int index)
    {
        return TrainingObjectiveText[index];
    }

    /// <summary>
    /// Same 0–2 range as the training texts.
    /// </summary>
    public string GetDrivingObjectiveText(int index)
    {
        return DrivingObjectiveText[index];
    }

    /// <summary>
    /// Same 0–2 range. The accuracy figures are part of the text only and are not checked here.
    /// </summary>
    public string GetShootingObjectiveText(int index)
    {
        return ShootingObjectiveText[index];
    }

	// Update is called once per frame
	void Update () {
	
	}
}
