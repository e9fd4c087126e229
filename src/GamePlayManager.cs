using UnityEngine;

/// <summary>
/// A manager that works only during a run, while active: updateManager every frame and
/// updateManagerInterval every intervalTime seconds of game time, so a paused game (timeScale 0)
/// stops both. Management starts it (setUpBeforeRun, then active), pauses it and resets it.
/// </summary>
public class GamePlayManager : GameManager {

	public bool isActive;
	public float intervalTime = 1;
	private float intervalTimer;

	void Update() {
		if (isActive) {
			updateManager();

			intervalTimer += Time.deltaTime;
			if (intervalTimer >= intervalTime) {
				intervalTimer = 0;
				updateManagerInterval();
			}
		}
	}

	/// <summary>
	/// Called by Management.startGamePlayManager.
	/// </summary>
	public void startManager() {
		intervalTimer = 0;
		setUpBeforeRun();
		isActive = true;
	}

	/// <summary>
	/// Called by Management; pausing keeps the manager's state, resuming goes on from it.
	/// </summary>
	public void pauseManager(bool pause) {
		isActive = !pause;
	}

	protected virtual void setUpBeforeRun() {
	}

	protected virtual void updateManager() {
	}

	protected virtual void updateManagerInterval() {
	}

	public override void reset() {
		base.reset();
		isActive = false;
		intervalTimer = 0;
	}

	protected void logs(string info) {
		if (isLog) MasterDebug.log(this.GetType() + ": " + info);
	}
}
