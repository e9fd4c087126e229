using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds one PromoItem for every value of PromoData.Promo and checks codes that players enter.
/// </summary>
public class PromoManager : GameManager 
{
	// List of promo items
	public List<PromoItem> promoItemsList;

	public override void setUpInitials ()
	{
		setUpPromoItems ();
	}

	// Item setup
	void setUpPromoItems ()
	{
		// Promo items list
		promoItemsList = new List<PromoItem>();
		foreach(PromoData.Promo enumValue in System.Enum.GetValues(typeof(PromoData.Promo)))
		{
			// Create custom promo items with proper data
			PromoItem newPromoItem = new PromoItem();
			
			newPromoItem.promo = enumValue;
			newPromoItem.code = newPromoItem.promo.ToString();

			// The second character of the promo code is a digit
			// giving the bonus in thousands
			// Example: P2AZEF --
			// 2 is the digit in promo, thus bonus earn is 2000 cash
			string takenPromoString = newPromoItem.code[1].ToString ();
			int takenPromoInt = int.Parse(takenPromoString);
			takenPromoInt *= 1000;
			newPromoItem.itemValue = takenPromoInt;

			// Grab params
			newPromoItem.setUpInitials();

			// Add to list
			promoItemsList.Add(newPromoItem);
		}
	}

	// Public access
	public void checkPromo (string code)
	{
		// Codes are matched without regard to case: both sides are upper-cased.
		code = code.ToUpper ();

		bool isPromoExist = false;

		Debug.Log (code);
		for (int i = 0; i < promoItemsList.Count; i++) 
		{
			// Only the first match is handled. A duplicate name could not exist anyway, because
			// enum names are unique.
			if (promoItemsList[i].code.ToUpper().Equals(code) )
			{
				isPromoExist = true;
				
				// Condition will apply, if promo is not used;
				if (!promoItemsList[i].isUsed)
				{
					promoItemsList[i].promoSuccessful();
					break;
				} else {
					promoItemsList[i].promoUsed();
					break;
				}
			}
		}

		// Show notification if promo not fount in List
		if (!isPromoExist)
		{
			UI_MainManager.Instance.uiNotificationManager.showNotificationGeneral(
				"Cannot find promo",
				"Did you enter code correctly and have latest version of app ?",
				0.5f,
				4.5f);
		}
	}
}
