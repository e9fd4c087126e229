/*
 * Routes a click to a car or crash-allowance purchase on purchaseManager, depending on
 * purchaseType.
 */
using UnityEngine;

public class BtnPurchase : MonoBehaviour
{
	public PurchaseType purchaseType;
	public enum PurchaseType
	{
		CAR,
		CRASH_ALLOWANCE
	}

	private void OnClick()
	{
		switch (purchaseType)
		{
			case PurchaseType.CAR:
				purchaseCar();
				break;
			case PurchaseType.CRASH_ALLOWANCE:
				purchaseCrashAllowance();
				break;
			default:
				break;
		}
	}

	private void purchaseCar()
	{
		// The car purchase always uses index 0; the garage update runs only when purchaseCar
		// returns true.
		int carIndex = 0;
		if (Management.Instance.purchaseManager.purchaseCar(carIndex))
		{
			updateUIGarage(carIndex);
		}
	}

	private void purchaseCrashAllowance()
	{
		Management.Instance.purchaseManager.purchaseCrashAllowance();
	}

	private void updateUIGarage(int carIndex)
	{
		
	}
}
