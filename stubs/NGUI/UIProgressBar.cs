// Stand-in for the NGUI plug-in's UIProgressBar: plain, only the bar's value (0..1), nothing is drawn.
using UnityEngine;

public class UIProgressBar : MonoBehaviour {
	float mValue = 1f;

	public float value {
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}
