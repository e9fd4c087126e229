/*
 * Maps a click on a garage button to one garageManager call chosen by actionType: show the next or
 * previous car, buy a car, or select one for use. None of these calls passes a car, so the garage
 * manager must track which car is current. The button itself keeps no state.
 */
using UnityEngine;

public class BtnGarage : MonoBehaviour
{
	public ActionType actionType;
	public enum ActionType
	{
		NEXT_CAR,
		PREVIOUS_CAR,
		BUY_CAR,
		SELECT_CAR
	}

	private void OnClick()
	{
		switch (actionType)
		{
			case ActionType.NEXT_CAR:
				doNextCar();
				break;
			case ActionType.PREVIOUS_CAR:
				doPreviousCar();
				break;
			case ActionType.BUY_CAR:
				doBuyCar();
				break;
			case ActionType.SELECT_CAR:
				doSelectCar();
				break;
			default:
				break;
		}
	}

	private void doNextCar()
	{
		Management.Instance.garageManager.showNextCar();
	}

	private void doPreviousCar()
	{
		Management.Instance.garageManager.showPreviousCar();
	}

	private void doBuyCar()
	{
		Management.Instance.garageManager.purchaseCar();
	}

	private void doSelectCar()
	{
		Management.Instance.garageManager.useCar();
	}
}
