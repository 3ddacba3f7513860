/*
 * Scales its button toward 1.05, then back again, endlessly, 0.6 s per leg.
 */
using UnityEngine;

public class UIClickListener : MonoBehaviour
{
	public void scaleButton ()
	{
		LeanTween.scale (GetComponent<RectTransform> (), new Vector2 (1.05f, 1.05f), 0.6f).setEase (LeanTweenType.easeInQuad).setLoopPingPong ();
	}
}
