using UnityEngine;

/// <summary>
/// Takes in-game money out of the saved total.
/// </summary>
public class PurchaseManager : GameManager 
{
	public bool purchaseCar (int carIndex)
	{
		// Conditions, if purchase is successed or not
		bool isPurchaseSucessful = false;
		
		if (!isCarAlreadyPurchased (carIndex))
		{
			if (makePurchase (getCarCost (carIndex)))
			{
				// Unlock car in garage
				Management.Instance.garageManager.unlockCar (carIndex);
				// Set local result
				isPurchaseSucessful = true;
			}
		} else {
			
			log ("This item is already purchased");

			UI_MainManager.Instance.uiNotificationManager.showNotification(
				new UI_Notification_General_Data(
				"Hey,",
				"You have already had this car",
				0.5f,
				4.0f)
			);
		}

		return isPurchaseSucessful;
	}

	public bool purchaseCrashAllowance ()
	{
		return false;
	}

	#region purchaseTeleport

	public bool purchaseTeleport ()
	{
		// Conditions, if purchase is successed or not
		bool isPurchaseSucessful = false;
		
		// A teleport costs a fixed 250.
		if (makePurchase (250))
		{			
			// Set local result
			isPurchaseSucessful = true;
		}
		
		return isPurchaseSucessful;
	}

	#endregion
	
	// Simple purachse
	public bool purchase (int purchaseCost)
	{
		return makePurchase (purchaseCost);
	}

	#region purchasing

	/// <summary>
	/// On failure the balance is left as it was and an insufficient-funds notification is shown.
	/// </summary>
	bool makePurchase (int purchaseCost)
	{
		// Condition
		bool isPurchaseSuccessful = false;

		int totalMoneyAvailablePlayer = DataCenter.Instance.gameData.totalMoney;

		// Spending exactly the whole balance is allowed, and the balance never goes below zero.
		if ((totalMoneyAvailablePlayer - purchaseCost) >= 0)
		{
			// Take money from data center - through game manager
			DataCenter.Instance.gameData.totalMoney = DataCenter.Instance.gameData.totalMoney - purchaseCost;

			// Set purchase condition
			isPurchaseSuccessful = true;

			// Logging
			log ("Purchase successful");
			log ("Total money left: " + DataCenter.Instance.gameData.totalMoney);
			log ("Item price: " + purchaseCost);

			// Save
			log ("Saving game after purchase...");

			// Saves straight away so the deduction is kept even if the app closes.
			DataCenter.Instance.save();
		} 
		else 
		{
			// Logging
			log ("Cannot purchase, not enough money!");
			log ("Total money : "+DataCenter.Instance.gameData.totalMoney);
			log ("Item price: " + purchaseCost);

			// Popup
			string description = 
				"Cost: "+StringFormatter.getMoneyAsDollars (purchaseCost)+
				" - Total Money: " + StringFormatter.getMoneyAsDollars (DataCenter.Instance.gameData.totalMoney);
			
			UI_MainManager.Instance.uiNotificationManager.showNotification(
				new UI_Notification_General_Data(
				"Insufficent Fundings",
				description,
				0.5f,
				4.0f)
				);
		}

		// Return result
		return isPurchaseSuccessful;
	}

	#endregion

	public int getCarCost (int carIndex)
	{
		return Management.Instance.garageManager.getCarByListIndex (carIndex).carCost;
	}
	
	public bool isCarAlreadyPurchased (int carIndex)
	{
		return !Management.Instance.garageManager.getCarByListIndex (carIndex).isCarLocked;
	}
	
	public void log (string info)
	{
		MasterDebug.log ("PurchaseManager: "+info);
	}
}
