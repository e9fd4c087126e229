using UnityEngine;

/// <summary>
/// One promo code together with its saved used flag and its money reward.
/// </summary>
public class PromoItem : ManagerItem 
{
	public PromoData.Promo promo;
	public bool isUsed;
	public int itemValue;

	public string code = string.Empty;
	public string headline = "Promo Item";
	public string decription = "Promo Item Desription";
	public string itemValueString = string.Empty;

	// Happens at singletone setup at app start
	// // Reads / grabs data from data center - to check if promo is used or unsued
	public virtual void setUpInitials ()
	{
		// Whether the code has been used is loaded from saved data, so a code works only once for
		// each save.
		isUsed = DataCenter.Instance.promoData.getPromoData (promo);
	}
	
	// Event when promo is successful
	public virtual void promoSuccessful ()
	{
		// Data Center Updates
		DataCenter.Instance.promoData.setPromoData (promo, true, true);
		
		// Update local
		this.isUsed = true;
		
		// Free earn money, give value
		DataCenter.Instance.gameData.totalMoney += itemValue;
		
		// Notify
		UI_MainManager.Instance.uiNotificationManager.showNotificationGeneral(
			"You just free earned "+StringFormatter.getMoneyAsDollars ( itemValue ),
			"Keep following us on social media for more free promo",
			0.5f,
			3.5f);
	}
	
	
	// Event when promo is used
	public virtual void promoUsed ()
	{
		// Notify
		UI_MainManager.Instance.uiNotificationManager.showNotificationGeneral(
			"You have already used the promo",
			"Please follow and check us on social media for more free promo",
			0.5f,
			4.5f);
	}
}
