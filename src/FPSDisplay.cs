using UnityEngine;

/// <summary>
/// Shows the frame rate, e.g. "FPS: 60", counted over unscaled time, on its label while it runs;
/// the label is hidden while it does not (the development manager off in PUBLISH).
/// </summary>
public class FPSDisplay : Development {

	public UILabel lblFps;
	public float refreshTime = 0.5f;

	private int frames;
	private float timer;

	public override void setUpInitials() {
		reset();
	}

	void OnEnable() {
		if (lblFps != null) lblFps.gameObject.SetActive(true);
	}

	void OnDisable() {
		if (lblFps != null) lblFps.gameObject.SetActive(false);
	}

	void Update() {
		frames++;
		timer += Time.unscaledDeltaTime;

		if (timer >= refreshTime) {
			lblFps.text = "FPS: " + Mathf.RoundToInt(frames / timer);
			frames = 0;
			timer = 0;
		}
	}

	public override void reset() {
		frames = 0;
		timer = 0;
	}
}
