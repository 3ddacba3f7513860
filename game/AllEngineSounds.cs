/*
 * Stops every AudioSource on this object and on its active children.
 */
using UnityEngine;

public class AllEngineSounds : MonoBehaviour
{
	public void DisableAllSounds ()
	{
		foreach (AudioSource sound in GetComponentsInChildren<AudioSource> ()) {
			sound.Stop ();
		}
	}
}
