/*
 * Shows the player vehicle's speed each update and toggles the telemetry widgets together with the
 * part.
 */
using UnityEngine;

public class UI_GamePlay_Telemetry : UI_GamePlayPart {
	
	public GameObject mainContainer;
	public UILabel lblSpeed;
	public UILabel lblDistance;
	public UILabel lblGear;
	public UILabel lblTime;
	public UISprite spriteSpeedArrow;
	
	#region UI_GamePlayPart

	public override void setUp (){
		base.setUp ();
		
		uiGamePlayPartType = UI_GamePlays.Part.TELEMETRY;
	}	
	
	public override void updateUI (){
		// Speed is rounded to a whole number; the distance, gear and time labels are only shown or
		// hidden in this part.
		lblSpeed.text = Management.Instance.vehicleManager.playerVehicle.speed.ToString("0");
	}	
	
	#endregion
	
	public override void setActivePart (bool active){
		base.setActivePart(active);
		NGUITools.SetActive(mainContainer, active);
		NGUITools.SetActive(lblSpeed.gameObject, active);
		NGUITools.SetActive(lblDistance.gameObject, active);
		NGUITools.SetActive(lblGear.gameObject, active);
		NGUITools.SetActive(lblTime.gameObject, active);
		NGUITools.SetActive(spriteSpeedArrow.gameObject, active);
		
		// Showing or hiding the part also returns the speed arrow to zero rotation.
		spriteSpeedArrow.transform.localRotation = Quaternion.Euler(0, 0, 0);
	}
		
}
