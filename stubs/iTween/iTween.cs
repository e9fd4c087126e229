// Stand-in for the iTween plug-in: plain, only the looping scale pulse the game starts (ScaleBy with
// "x", "y", "z", "time", "looptype", "ignoretimescale") and Stop; linear, no easing.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum LoopType { none, loop }

	Vector3 mStart;
	Vector3 mEnd;
	float mTime = 1f;
	LoopType mLoop = LoopType.none;
	bool mIgnoreTimeScale;
	float mFactor;

	/// <summary>A table from alternating keys and values.</summary>
	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>Scales the target from its scale now to that scale times x, y, z (1 where not given) over "time" seconds.</summary>
	public static void ScaleBy(GameObject target, Hashtable args) {
		Stop(target);
		iTween tween = target.AddComponent<iTween>();
		Vector3 s = target.transform.localScale;
		tween.mStart = s;
		tween.mEnd = new Vector3(s.x * Arg(args, "x"), s.y * Arg(args, "y"), s.z * Arg(args, "z"));
		tween.mTime = Arg(args, "time");
		if (args.ContainsKey("looptype")) tween.mLoop = (LoopType)args["looptype"];
		if (args.ContainsKey("ignoretimescale")) tween.mIgnoreTimeScale = (bool)args["ignoretimescale"];
	}

	static float Arg(Hashtable args, string key) {
		return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : 1f;
	}

	/// <summary>Ends every iTween on the target where it is.</summary>
	public static void Stop(GameObject target) {
		foreach (iTween tween in target.GetComponents<iTween>()) {
			tween.enabled = false;
			Destroy(tween);
		}
	}

	void Update() {
		float delta = mIgnoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		mFactor += mTime > 0f ? delta / mTime : 1f;
		if (mFactor > 1f) {
			if (mLoop == LoopType.loop) {
				mFactor -= Mathf.Floor(mFactor);
			} else {
				transform.localScale = mEnd;
				Stop(gameObject);
				return;
			}
		}
		transform.localScale = mStart + (mEnd - mStart) * mFactor;
	}
}
