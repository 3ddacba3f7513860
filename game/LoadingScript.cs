/*
 * On its first frame, loads the scene whose name is stored under NextScene.
 */
using UnityEngine;

public class LoadingScript : MonoBehaviour
{
	void Start ()
	{
		Application.LoadLevel (PlayerPrefs.GetString ("NextScene"));
	}
}
