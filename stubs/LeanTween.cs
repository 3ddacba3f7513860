// Stand-in for the LeanTween library: tweens a RectTransform's anchoredPosition or localScale over the
// frames, after its delay, with its ease, once or back and forth.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Only two of LeanTween's ease types exist here; the library offers many more, such as
/// easeOutQuad.
/// </summary>
public enum LeanTweenType { linear, easeInQuad }

public class LTDescr
{
	internal RectTransform rect;
	internal bool scale;
	internal Vector3 from, to;
	internal float time, delay, passed;
	internal bool started, pingPong;
	LeanTweenType ease;

	public LTDescr setEase (LeanTweenType ease)
	{
		this.ease = ease;
		return this;
	}

	public LTDescr setDelay (float delay)
	{
		this.delay = delay;
		return this;
	}

	public LTDescr setLoopPingPong ()
	{
		pingPong = true;
		return this;
	}

	// Returns false once the tween is done.
	internal bool Step (float deltaTime)
	{
		delay -= deltaTime;
		if (delay > 0) {
			return true;
		}
		if (!started) {
			started = true;
			from = scale ? rect.localScale : (Vector3)rect.anchoredPosition;
		}
		passed += deltaTime;
		float t = Mathf.Clamp01 (passed / time);
		if (ease == LeanTweenType.easeInQuad) {
			t = t * t;
		}
		Vector3 value = Vector3.Lerp (from, to, t);
		if (scale) {
			rect.localScale = value;
		} else {
			rect.anchoredPosition = value;
		}
		if (passed < time) {
			return true;
		}
		Vector3 back = from;
		from = to;
		to = back;
		passed = 0;
		return pingPong;
	}
}

public class LeanTween : MonoBehaviour
{
	static LeanTween runner;
	static List<LTDescr> tweens = new List<LTDescr> ();

	public static LTDescr move (RectTransform rect, Vector2 to, float time)
	{
		return Add (new LTDescr { rect = rect, to = to, time = time });
	}

	public static LTDescr scale (RectTransform rect, Vector2 to, float time)
	{
		return Add (new LTDescr { rect = rect, scale = true, to = new Vector3 (to.x, to.y, rect.localScale.z), time = time });
	}

	static LTDescr Add (LTDescr tween)
	{
		if (!runner) {
			tweens.Clear ();
			runner = new GameObject ("~LeanTween").AddComponent<LeanTween> ();
		}
		tweens.Add (tween);
		return tween;
	}

	void Update ()
	{
		tweens.RemoveAll (t => !t.Step (Time.deltaTime));
	}
}
