/*
 * Holds one static flag, shared by all instances and by every scene.
 */
using UnityEngine;

public class DropPassenger : MonoBehaviour
{
	public static bool startRunning;
}
