// Stand-in for NGUI (not the SDK itself): tweens that run for their duration while enabled, then stop and send the finish message.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	// When the tween ends, eventReceiver.SendMessage(callWhenFinished) if both are set.
	public GameObject eventReceiver;
	public string callWhenFinished;

	float elapsed;

	// Back to the start: time zero and the start value applied.
	public void Reset()
	{
		elapsed = 0f;
		Sample(0f);
	}

	// Advances by game time while enabled. Once finished, enabling it again without Reset ends it on the next Update.
	void Update()
	{
		elapsed += Time.deltaTime;
		if (duration > 0f && elapsed < duration)
		{
			Sample(elapsed / duration);
			return;
		}
		Sample(1f);
		enabled = false;
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			eventReceiver.SendMessage(callWhenFinished);
	}

	// Applies the value at factor t (0 = from, 1 = to).
	protected abstract void Sample(float t);
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;
	public float alpha { get; set; } = 1f;

	protected override void Sample(float t) { alpha = Mathf.Lerp(from, to, t); }
}

// Rotates its transform locally from one set of Euler angles to another (angles interpolated, so a full turn stays a turn).
public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float t) { transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, t)); }
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float t) { transform.localPosition = Vector3.Lerp(from, to, t); }
}
