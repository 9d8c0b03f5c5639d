// Replaces NGUI's TweenAlpha: value goes from `from` to `to` (Play) or back (PlayReverse) over duration.
using UnityEngine;

public class TweenAlpha : MonoBehaviour
{
	public float duration = 1f;
	public float from = 0f, to = 1f;
	public float value;
	float mFactor, mDir;

	public void Play () { mDir = 1f; }

	public void PlayReverse () { mDir = -1f; }

	void Update ()
	{
		if (mDir == 0f) return;
		mFactor = Mathf.Clamp(mFactor + mDir * Time.deltaTime / duration, 0f, 1f);
		value = from + (to - from) * mFactor;
	}
}
