/*
 * Checks that choices on the settings menu are kept through a restart and shape the next run. The
 * draw distance sets the main camera's far clip, and the control and hand choices decide which
 * vehicle buttons are shown. Pick drives a popup with the harness's select command and asserts it
 * was accepted, even for a value that names no option.
 */
using UnityEngine;
using Xunit;

public class SettingsTests : GameTest {

	static Settings Settings { get { return SettingsManager.Instance.settings; } }

	static float FarClip { get { return Management.Instance.cameraManager.mainCamera.farClipPlane; } }

	void Pick(string popup, string value) {
		Assert.StartsWith("selected", Do("select BtnSettingsPopUp_" + popup + " " + value));
	}

	[Fact]
	public void ChosenSettingsShapeTheNextRunAndSurviveARestart() {
		Click("BtnMenu_SETTINGS");
		Click("BtnSettingsCheckBox_EXTREME");
		Pick("VEHICLE_CONTROL", "ARROW");
		Pick("HAND_USED", "LEFT");
		// A value that names no option changes nothing.
		Pick("HAND_USED", "MIDDLE");
		// JOYSTICK names no option either: the control stays ARROW, as asserted below.
		Pick("VEHICLE_CONTROL", "JOYSTICK");
		Click("BtnActionGame_MENU_BACK");

		Restart();
		Click("BtnPlay_FREE");
		Wait(0.5f);

		// EXTREME draw distance in the free mode gives a far clip of 225.
		Assert.Equal(225f, FarClip);
		string screen = Show();
		Assert.Contains("BtnVehicle_btnLeftHandedArrowLeft:", screen);
		Assert.Contains("BtnVehicle_btnLeftHandedArrowRight:", screen);
		Assert.Contains("BtnVehicle_btnLeftHandedGas:", screen);
		Assert.DoesNotContain("BtnVehicle_btnArrowLeft:", screen);
		Assert.DoesNotContain("BtnVehicle_btnGas:", screen);
		// Arrow control shows no wheel.
		Assert.DoesNotContain("SpriteWheelInner", screen);
		Assert.Equal(Settings.ControlType.ARROW, Management.Instance.vehicleInput.controlType);
	}

	[Fact]
	public void PicksAfterARestartReachTheSettingsAndEachWorldTakesItsDrawDistance() {
		Click("BtnMenu_SETTINGS");
		Click("BtnSettingsCheckBox_EXTREME");
		Pick("VEHICLE_CONTROL", "ARROW");
		Pick("HAND_USED", "LEFT");
		Restart();
		// The checkbox choice is loaded again after the restart.
		Assert.Equal(Settings.WorldDrawDistance.EXTREME, Settings.worldDrawDistance);

		// After a restart, picking the first options (the defaults) still changes the loaded ones.
		Click("BtnMenu_SETTINGS");
		Pick("VEHICLE_CONTROL", "WHEEL");
		Pick("HAND_USED", "RIGHT");
		// Names match exactly: another case names no option.
		Pick("VEHICLE_CONTROL", "tilt");
		// The picks reach both the live settings and the saved settings data.
		Assert.Equal(Settings.ControlType.WHEEL, Settings.controlType);
		Assert.Equal(Settings.HandType.RIGHT, Settings.handType);
		Assert.Equal(SettingsData.VehicleControl.WHEEL, DataCenter.Instance.settingData.vehicleControl);
		Assert.Equal(SettingsData.HandMain.RIGHT, DataCenter.Instance.settingData.handMain);
		Click("BtnActionGame_MENU_BACK");

		// The challenge worlds take their own distance.
		Click("BtnPlay_TRAFFIC");
		Wait(0.5f);
		// The traffic world uses 200 while EXTREME is still chosen, and the wheel is back with
		// WHEEL control.
		Assert.Equal(200f, FarClip);
		Assert.Contains("SpriteWheelInner", Show());
	}
}
