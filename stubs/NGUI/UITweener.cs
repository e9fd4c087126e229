// Stand-in for the NGUI plug-in's UITweener: plain, a component that moves a value from `from` to `to`
// over `duration` seconds (unscaled time unless ignoreTimeScale is off), after `delay`, once or looping;
// a tween played once disables itself at its end and then runs onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour {
	public enum Method { Linear, EaseIn, EaseOut }
	public enum Style { Once, Loop }

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float delay = 0f;
	public float duration = 1f;
	public bool ignoreTimeScale = true;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float mFactor;
	bool mStarted;
	float mWait;

	/// <summary>Applies the eased factor to the tweened value.</summary>
	protected abstract void OnUpdate(float factor, bool isFinished);

	protected void Update() {
		float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (!mStarted) {
			mStarted = true;
			mWait = delay;
		}
		if (mWait > 0f) {
			mWait -= delta;
			if (mWait > 0f) return;
			delta = -mWait;
			mWait = 0f;
		}
		mFactor += duration > 0f ? delta / duration : 1f;

		if (style == Style.Loop) {
			if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
		} else if (mFactor >= 1f) {
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			// Disabled before the handlers run, so a handler may start this tween again.
			enabled = false;
			EventDelegate.Execute(onFinished);
			return;
		}
		Sample(mFactor, false);
	}

	void Sample(float factor, bool isFinished) {
		OnUpdate(Ease(Mathf.Clamp01(factor)), isFinished);
	}

	float Ease(float f) {
		switch (method) {
			case Method.EaseIn: return 1f - Mathf.Cos(f * Mathf.PI * 0.5f);
			case Method.EaseOut: return Mathf.Sin(f * Mathf.PI * 0.5f);
			default: return f;
		}
	}

	/// <summary>Plays on from where the tween is now.</summary>
	public void Play() {
		enabled = true;
	}

	public void RemoveOnFinished(EventDelegate del) {
		EventDelegate.Remove(onFinished, del);
	}

	/// <summary>The tween of that type on the object (added if missing), restarted forward over the duration.</summary>
	protected static T Begin<T>(GameObject go, float duration) where T : UITweener {
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.duration = duration;
		comp.mStarted = false;
		comp.mFactor = 0f;
		comp.enabled = true;
		return comp;
	}
}
