/*
 * A static counter shared by all instances; it keeps its value across scene loads.
 */
using UnityEngine;

public class HurdleCrossCheck : MonoBehaviour
{
	public static int counter;
}
