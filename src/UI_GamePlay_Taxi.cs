/*
 * Drives the taxi HUD every frame from the time manager's countdown and the taxi customer
 * manager's state. The stateChanged flags make the find and carry panels and the red and green
 * lights swap once per state change. The countdown and distance labels are rewritten every frame.
 * reset clears the flags, so the next updateUI re-applies the panels for the current state.
 */
using UnityEngine;

public class UI_GamePlay_Taxi : UI_GamePlayPart {

	public UILabel lblFindCountdown;
	public UILabel lblCarryCountdown;
	public UILabel lblDistanceToCarry;
	
	public UILabel lblDistanceToDestinationWhenQuestTaken;
	public UILabel lblDistanceToDestination;
	
	public GameObject findCustomer;
	public GameObject carryCustomer;
	public GameObject customerOnBoard;
	public GameObject redLight;
	public GameObject greenLight;
	public GameObject timeLeft;
	public UIProgressBar progressBar;
	
	private bool stateChanged_Find;
	private bool stateChanged_Carry;
	/// <summary>
	/// True while more than 15 seconds remain, so the time-left warning is toggled only on crossing
	/// that threshold.
	/// </summary>
	private bool isAboveTimeLimit;

	#region UI_GamePlayPart

	public override void setUp (){
		base.setUp ();
		
		uiGamePlayPartType = UI_GamePlays.Part.TAXI;
		reset();
	}	
	
	public override void updateUI (){
		base.updateUI();
		
		// After reset the flag is false, so if 15 seconds or fewer already remain, the warning is
		// not switched on until the countdown has first been seen above 15.
		if (Management.Instance.timeManager.countDownTimer <= 15){
			if (isAboveTimeLimit){
				timeLeft.SetActive(true);
				isAboveTimeLimit = false;
			}
		}else {
			
			if (!isAboveTimeLimit){
				timeLeft.SetActive(false);
				isAboveTimeLimit = true;
			}
		}
		
		if (Management.Instance.taxiCustomerManager.state == TaxiCustomerManager.State.FIND_CUSTOMER){
			if (!stateChanged_Find){
				findCustomer.SetActive(true);
				carryCustomer.SetActive(false);
				redLight.SetActive(true);
				greenLight.SetActive(false);
				
				stateChanged_Find = true;
				stateChanged_Carry = false;
			}
			
			lblFindCountdown.text = Management.Instance.timeManager.getCountDownAsString();
			
		}else if (Management.Instance.taxiCustomerManager.state == TaxiCustomerManager.State.CARRYING_CUSTOMER){
			if (!stateChanged_Carry){
				findCustomer.SetActive(false);
				carryCustomer.SetActive(true);
				redLight.SetActive(false);
				greenLight.SetActive(true);
				
				stateChanged_Carry = true;
				stateChanged_Find = false;
			}
			
			lblCarryCountdown.text = Management.Instance.timeManager.getCountDownAsString();
			
			// Both distances are divided by UNIT_CONVERSION to give the kilometre values that the
			// labels show.
			float distanceCarriedKm = Management.Instance.taxiCustomerManager.distanceCarried/TaxiCustomerManager.UNIT_CONVERSION;
			float distanceToCarryKm = Management.Instance.taxiCustomerManager.distanceToCarry/TaxiCustomerManager.UNIT_CONVERSION;
			
			lblDistanceToDestinationWhenQuestTaken.text = distanceToCarryKm.ToString("0.0")+" KM";
			lblDistanceToDestination.text = distanceCarriedKm.ToString("0.00") +" KM ";
			
			// Example: 1.5 km carried of 3.0 km gives 0.5 - 0.05 = 0.45. Once the carried distance
			// passes the target the bar is set full, and when the two are exactly equal the bar
			// keeps its last value.
			if (distanceToCarryKm - distanceCarriedKm > 0)
			{
				progressBar.value = (distanceCarriedKm / distanceToCarryKm) - .05f;
			}
			else if (distanceToCarryKm - distanceCarriedKm < 0)
			{
				progressBar.value = 1;
			}
		}
	} 
	
	#endregion
	public override void reset(){
		base.reset();
		stateChanged_Find = false;
		stateChanged_Carry = false;
		isAboveTimeLimit = false;
	}
	/// <summary>
	/// Passing true shows both state panels and both lights at once. updateUI narrows them to one
	/// state only after reset clears the flags or the state changes.
	/// </summary>
	public override void setActivePart (bool active){
		base.setActivePart(active);
		NGUITools.SetActive(lblCarryCountdown.gameObject, active);
		NGUITools.SetActive(lblDistanceToCarry.gameObject, active);
		NGUITools.SetActive(findCustomer, active);
		NGUITools.SetActive(carryCustomer, active);
		NGUITools.SetActive(customerOnBoard, active);
		NGUITools.SetActive(redLight, active);
		NGUITools.SetActive(greenLight, active);
		NGUITools.SetActive(timeLeft, active);
		
		NGUITools.SetActive(lblDistanceToDestinationWhenQuestTaken.gameObject, active);
		NGUITools.SetActive(lblDistanceToDestination.gameObject, active);
		NGUITools.SetActive(progressBar.gameObject, active);
		
	}
	
}
