using UnityEngine;

/// <summary>
/// Colours given as 0-255 channels.
/// </summary>
public class ColorPicker {

	public static Color getColorFrom255(float r, float g, float b) {
		return new Color(r / 255f, g / 255f, b / 255f);
	}
}
