// Stand-in for the NGUI plug-in's TweenPosition: plain, tweens the object's local position.
using UnityEngine;

public class TweenPosition : UITweener {
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished) {
		transform.localPosition = from + (to - from) * factor;
	}

	/// <summary>Moves the object from where it is to pos over the duration.</summary>
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) {
		TweenPosition comp = Begin<TweenPosition>(go, duration);
		comp.from = go.transform.localPosition;
		comp.to = pos;
		return comp;
	}
}
