/*
 * Drives the car through the on-screen controls and checks the result in its motion and in the
 * displayed speed. Each test picks the control scheme and hand through the settings menu and
 * starts a free run. It then presses, drags or tilts by typed commands and runs the engine for set
 * seconds or frames. Afterwards it reads back the speed line from Show, the car's heading and
 * position, or the input objects' values. A run is ended by pause then end before the settings
 * change again.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class DriveTests : FreeRunTest {

	VehicleInput Input { get { return Management.Instance.vehicleInput; } }
	VehicleSteerWheelInput Wheel { get { return Management.Instance.vehicleSteerWheelInput; } }

	/// <summary>The speed the telemetry shows.</summary>
	int Speed() {
		// Takes the first shown line that begins with "LabelSpeed: " and parses the text after
		// those 12 characters as an invariant-culture integer; First throws when there is no such
		// line, so a hidden label fails the test.
		string line = Show().Split('\n').First(l => l.StartsWith("LabelSpeed: "));
		return int.Parse(line.Substring(12), CultureInfo.InvariantCulture);
	}

	/// <summary>The car's heading, -180..180, positive to the right.</summary>
	float Heading() { return Mathf.DeltaAngle(0, Car.eulerAngles.y); }

	/// <summary>
	/// Called before StartFree; each click must answer "clicked" or the test fails, but the answers
	/// to the two select commands go unchecked.
	/// </summary>
	void Settings(string control, string hand) {
		Click("BtnMenu_SETTINGS");
		Do("select BtnSettingsPopUp_VEHICLE_CONTROL " + control);
		Do("select BtnSettingsPopUp_HAND_USED " + hand);
		Click("BtnActionGame_MENU_BACK");
	}

	[Fact]
	public void GasBrakeReverseAndTheWheelDriveTheCarAndTheTelemetryShowsTheSpeed() {
		StartFree();
		Assert.Equal(0, Speed());
		Assert.Equal("LeftHandParent", Wheel.transform.parent.name);    // a right hand's wheel is on the left
		Press("BtnVehicle_btnGas");
		Wait(3);
		Assert.InRange(Speed(), 40, 70);
		Assert.True(Car.position.z > 20);

		Press("SteerWheel");
		Do("drag SteerWheel 250");
		Wait(1);
		Assert.InRange(Heading(), 10, 90);    // turned right
		Release("SteerWheel");
		Wait(0.5f);
		Assert.Equal(0, Wheel.wheelAngle);
		float heading = Heading();
		Wait(0.5f);
		// Both headings are rounded to one decimal place before the comparison, so a turn of more
		// than about 0.05 degrees in the half second fails.
		Assert.Equal(heading, Heading(), 1);    // straight on again

		Release("BtnVehicle_btnGas");
		Press("BtnVehicle_btnBreak");
		Wait(1);
		Assert.Equal(0, Speed());
		Release("BtnVehicle_btnBreak");

		Vector3 at = Car.position;
		Press("BtnVehicle_btnReverse");
		Wait(2);
		Assert.True(Speed() < -10);
		// The dot product with the car's forward is the signed distance moved along its heading,
		// so this needs more than 5 units backwards whichever way the car faces.
		Assert.True(Vector3.Dot(Car.position - at, Car.forward) < -5);    // backed up
		Release("BtnVehicle_btnReverse");
	}

	[Fact]
	public void ArrowsAndTiltSteerAndTheHandSettingMovesTheButtons() {
		Settings("ARROW", "LEFT");
		StartFree();
		string shown = Show();
		// The trailing colon ends the match at the name, as in the speed line, so a longer name
		// that starts the same way does not count.
		Assert.DoesNotContain("BtnVehicle_btnGas:", shown);
		Assert.DoesNotContain("SpriteWheelInner", shown);
		Assert.Contains("BtnVehicle_btnLeftHandedGas:", shown);
		Assert.Contains("BtnVehicle_btnLeftHandedArrowLeft:", shown);
		Assert.Equal("LeftHandParent", GameObject.Find("BtnVehicle_btnLeftHandedGas").transform.parent.name);
		Assert.Equal("RightHandParent", GameObject.Find("BtnVehicle_btnLeftHandedArrowLeft").transform.parent.name);
		Press("BtnVehicle_btnLeftHandedGas");
		Wait(2);
		Press("BtnVehicle_btnLeftHandedArrowLeft");
		Wait(1);
		Release("BtnVehicle_btnLeftHandedArrowLeft");
		Assert.InRange(Heading(), -90, -10);    // turned left
		Release("BtnVehicle_btnLeftHandedGas");
		Click("BtnMenu_PAUSE");
		Click("BtnEndGame_PAUSE");

		// Tilt: no wheel or arrows.
		Settings("TILT", "RIGHT");
		StartFree();
		shown = Show();
		Assert.Contains("BtnVehicle_btnGas:", shown);
		Assert.DoesNotContain("ArrowLeft", shown);
		Assert.DoesNotContain("SpriteWheelInner", shown);
		Press("BtnVehicle_btnGas");
		Wait(2);
		Do("tilt 0.6");
		Wait(2);
		Assert.True(Heading() > 5);
		// The left tilt gets twice as long because it must first take back the heading gained to
		// the right before the heading can pass -5.
		Do("tilt -0.6");
		Wait(4);
		Assert.True(Heading() < -5);
		Release("BtnVehicle_btnGas");
	}

	[Fact]
	public void InTheChallengeModesTheCarDrivesOnByItself() {
		Click("BtnPlay_TRAFFIC");
		Wait(3);
		string shown = Show();
		Assert.True(Speed() > 20);
		Assert.DoesNotContain("BtnVehicle_btnGas:", shown);
		Assert.Contains("BtnVehicle_btnBreakRightNoneStop:", shown);
		Assert.DoesNotContain("BtnVehicle_btnBreakLeftNoneStop:", shown);    // the wheel stands there
		Press("BtnVehicle_btnBreakRightNoneStop");
		Wait(1.5f);
		Assert.Equal(0, Speed());
		Release("BtnVehicle_btnBreakRightNoneStop");
		Wait(1);
		Assert.True(Speed() > 10);
	}

	[Fact]
	public void SteeringAndMotorInputsRampClampAndLetGo() {
		Settings("ARROW", "RIGHT");
		StartFree();
		// Arrows ramp to full lock in a third of a second and return twice as fast.
		Press("BtnVehicle_btnArrowRight");
		// If a frame is a sixtieth of a second, 10 frames are about half of the third-of-a-second
		// ramp, 25 frames pass it, and 9 frames pass the sixth of a second needed to come back.
		Frames(10);
		Assert.InRange(Input.steerInputFinal, 0.45f, 0.6f);
		Frames(15);
		Assert.Equal(1f, Input.steerInputFinal);
		Release("BtnVehicle_btnArrowRight");
		Frames(9);
		Assert.Equal(0f, Input.steerInputFinal);

		// Letting go of one motor button leaves the other one working.
		Press("BtnVehicle_btnGas");
		Press("BtnVehicle_btnReverse");
		Release("BtnVehicle_btnReverse");
		Assert.Equal(1f, Input.motorInput);
		Release("BtnVehicle_btnGas");
		Assert.Equal(0f, Input.motorInput);
		Click("BtnMenu_PAUSE");
		Click("BtnEndGame_PAUSE");

		// The wheel stops at its most each way and, let go, comes back to the centre.
		Settings("WHEEL", "RIGHT");
		StartFree();
		Press("SteerWheel");
		// The drag of 800 stops at 500, the wheel's limit; the drag of -1200 then carries it to
		// the other limit, where the scaled angle reads -1.
		Do("drag SteerWheel 800");
		Assert.Equal(500f, Wheel.wheelAngle);
		Do("drag SteerWheel -1200");
		Assert.Equal(-1f, Wheel.wheelAngleScaledToOne);
		Wait(1);
		Assert.Equal(-1f, Input.steerInputFinal);
		Release("SteerWheel");
		Frames(8);
		Assert.True(Wheel.wheelAngle > -500 && Wheel.wheelAngle < 0);
		Frames(8);
		Assert.Equal(0f, Wheel.wheelAngle);
		Click("BtnMenu_PAUSE");
		Click("BtnEndGame_PAUSE");

		// A slight tilt is ignored.
		Settings("TILT", "RIGHT");
		StartFree();
		// A tilt of 0.05 leaves steering at exactly 0 while 0.3 moves it, so the tilt dead zone
		// ends somewhere between the two.
		Do("tilt 0.05");
		Frames(5);
		Assert.Equal(0f, Input.steerInputFinal);
		Do("tilt 0.3");
		Frames(5);
		Assert.True(Input.steerInputFinal > 0);
	}
}
