/*
 * A static counter shared by all instances; scene loads leave it unchanged.
 */
using UnityEngine;

public class HurldeCollision : MonoBehaviour
{
	public static int counter;
}
