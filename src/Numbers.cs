using UnityEngine;

/// <summary>
/// Number helpers for reward targets and progress bars.
/// </summary>
public class Numbers {

	/// <summary>
	/// The next multiple of divisable above number: 7 and 10 give 10, 10 and 10 give 20.
	/// </summary>
	public static int getNextNearestNumberDivisable(int number, int divisable) {
		if (divisable <= 0) return number;
		return (number / divisable + 1) * divisable;
	}

	/// <summary>
	/// How far value has gone from oldTarget to target, 0 to 1: 15 from 10 to 20 gives 0.5.
	/// </summary>
	public static float getProgressBarValue(int value, int oldTarget, int target) {
		if (target <= oldTarget) {
			return value >= target ? 1 : 0;
		}
		return Mathf.Clamp01((float)(value - oldTarget) / (target - oldTarget));
	}
}
