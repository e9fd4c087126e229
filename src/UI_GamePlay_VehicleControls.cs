/*
 * Builds the on-screen driving controls from the vehicle input's motor type and the player's hand
 * and control settings. setUp first hides and resets every button through setActivePart(false).
 * setUpUIforMotorControl then shows the pedal buttons and setUpUIforDirectionControl shows the
 * steering buttons for the current settings, so only that subset stays visible. The order matters
 * because the direction step hides one of the non-stop brake buttons that the motor step just
 * showed.
 */
using UnityEngine;

public class UI_GamePlay_VehicleControls : UI_GamePlayPart {

	public GameObject btnGas;
	public GameObject btnBreak;
	public GameObject btnBreakLeftNoneStop;
	public GameObject btnBreakRightNoneStop;
	public GameObject btnReverse;
	public GameObject btnLeftHandedGas;
	public GameObject btnLeftHandedBreak;
	public GameObject btnLeftHandedReverse;
	public GameObject btnArrowLeft;
	public GameObject btnArrowRight;
	public GameObject btnArrowLeftNonStop;
	public GameObject btnArrowRightNonStop;
	public GameObject btnWheel;
	public GameObject btnLeftHandedArrowLeft;
	public GameObject btnLeftHandedArrowRight;
	
	public GameObject RightHandParent;
	public GameObject LeftHandParent;
	public GameObject wheelPointLeft;
	public GameObject wheelPointRight;
	
	#region UI_GamePlayPart

	public override void setUp (){
		base.setUp ();
		uiGamePlayPartType = UI_GamePlays.Part.VEHICLE_CONTROLS;

		setActivePart(false);
			
		setUpUIforMotorControl();
		setUpUIforDirectionControl();
	}
	
	/// <summary>
	/// USER_CONTROLLED shows gas, brake and reverse on the hand's side. NON_STOP shows only the two
	/// non-stop brake buttons, one on each side. A hand type other than RIGHT or LEFT shows
	/// nothing.
	/// </summary>
	private void setUpUIforMotorControl(){
		
		if (Management.Instance.vehicleInput.motorType == VehicleInput.MotorType.USER_CONTROLLED){
			if (SettingsManager.Instance.settings.handType == Settings.HandType.RIGHT){
				NGUITools.SetActive(btnGas, true);
				NGUITools.SetActive(btnBreak, true);
				NGUITools.SetActive(btnReverse, true);
			}else if (SettingsManager.Instance.settings.handType == Settings.HandType.LEFT){
				NGUITools.SetActive(btnLeftHandedGas, true);
				NGUITools.SetActive(btnLeftHandedBreak, true);
				NGUITools.SetActive(btnLeftHandedReverse, true);
			}
		}else if (Management.Instance.vehicleInput.motorType == VehicleInput.MotorType.NON_STOP){
			NGUITools.SetActive(btnBreakLeftNoneStop, true);
			NGUITools.SetActive(btnBreakRightNoneStop, true);
		}
	}
	
	/// <summary>
	/// For WHEEL, the wheel is moved under the parent opposite the hand setting, so a right-handed
	/// player gets the wheel on the left. TILT shows no steering buttons.
	/// </summary>
	private void setUpUIforDirectionControl(){
		if (SettingsManager.Instance.settings.controlType == Settings.ControlType.WHEEL){
			
			if (SettingsManager.Instance.settings.handType == Settings.HandType.RIGHT){
				NGUITools.SetActive(btnWheel, true);
				
				btnWheel.transform.parent = LeftHandParent.transform;
				// After reparenting, the wheel takes the anchor's local coordinates within its new
				// parent.
				btnWheel.transform.localPosition = wheelPointLeft.transform.localPosition;
			}else if (SettingsManager.Instance.settings.handType == Settings.HandType.LEFT){
				NGUITools.SetActive(btnWheel, true);
				
				btnWheel.transform.parent = RightHandParent.transform;
				btnWheel.transform.localPosition = wheelPointRight.transform.localPosition;
			}
			
			// With a non-stop motor, the brake on the wheel's side is hidden again. A right-handed
			// player keeps the right brake and a left-handed player keeps the left.
			if (Management.Instance.vehicleInput.motorType == VehicleInput.MotorType.NON_STOP){
				if (SettingsManager.Instance.settings.handType == Settings.HandType.RIGHT){
					NGUITools.SetActive(btnBreakLeftNoneStop, false);
				}else if (SettingsManager.Instance.settings.handType == Settings.HandType.LEFT){
					NGUITools.SetActive(btnBreakRightNoneStop, false);
				}
			}
		}else if (SettingsManager.Instance.settings.controlType == Settings.ControlType.ARROW){

			// ARROW shows the handed arrow pair for user-controlled motors and the shared non-stop
			// pair for NON_STOP.
			if (Management.Instance.vehicleInput.motorType == VehicleInput.MotorType.USER_CONTROLLED){
				if (SettingsManager.Instance.settings.handType == Settings.HandType.RIGHT){
					NGUITools.SetActive(btnArrowRight, true);
					NGUITools.SetActive(btnArrowLeft, true);
				}else if (SettingsManager.Instance.settings.handType == Settings.HandType.LEFT){
					NGUITools.SetActive(btnLeftHandedArrowRight, true);
					NGUITools.SetActive(btnLeftHandedArrowLeft, true);
				}
			}else if (Management.Instance.vehicleInput.motorType == VehicleInput.MotorType.NON_STOP){
				NGUITools.SetActive(btnArrowRightNonStop, true);
				NGUITools.SetActive(btnArrowLeftNonStop, true);
			}
		}else if (SettingsManager.Instance.settings.controlType == Settings.ControlType.TILT){
			
		}
	}
	
	#endregion
	
	
	/// <summary>
	/// Each BtnVehicle is reset before the buttons are toggled, and btnWheel is only toggled.
	/// Passing true shows every listed button, not the subset chosen by the settings in setUp.
	/// </summary>
	public override void setActivePart (bool active){
		base.setActivePart(active);
		
		btnGas.GetComponent<BtnVehicle>().reset();
		btnBreak.GetComponent<BtnVehicle>().reset();
		btnBreakLeftNoneStop.GetComponent<BtnVehicle>().reset();
		btnBreakRightNoneStop.GetComponent<BtnVehicle>().reset();
		btnReverse.GetComponent<BtnVehicle>().reset();
		btnArrowLeft.GetComponent<BtnVehicle>().reset();
		btnArrowRight.GetComponent<BtnVehicle>().reset();
		btnArrowLeftNonStop.GetComponent<BtnVehicle>().reset();
		btnArrowRightNonStop.GetComponent<BtnVehicle>().reset();
		
		btnLeftHandedGas.GetComponent<BtnVehicle>().reset();
		btnLeftHandedBreak.GetComponent<BtnVehicle>().reset();
		btnLeftHandedReverse.GetComponent<BtnVehicle>().reset();
		btnLeftHandedArrowLeft.GetComponent<BtnVehicle>().reset();
		btnLeftHandedArrowRight.GetComponent<BtnVehicle>().reset();
		
		NGUITools.SetActive(btnGas, active);
		NGUITools.SetActive(btnBreak, active);
		NGUITools.SetActive(btnBreakLeftNoneStop, active);
		NGUITools.SetActive(btnBreakRightNoneStop, active);
		NGUITools.SetActive(btnReverse, active);
		
		NGUITools.SetActive(btnArrowLeft, active);
		NGUITools.SetActive(btnArrowRight, active);
		NGUITools.SetActive(btnArrowLeftNonStop, active);
		NGUITools.SetActive(btnArrowRightNonStop, active);
		NGUITools.SetActive(btnWheel, active);
		
		NGUITools.SetActive(btnLeftHandedGas, active);
		NGUITools.SetActive(btnLeftHandedBreak, active);
		NGUITools.SetActive(btnLeftHandedReverse, active);
		NGUITools.SetActive(btnLeftHandedArrowLeft, active);
		NGUITools.SetActive(btnLeftHandedArrowRight, active);
	}
		
}
