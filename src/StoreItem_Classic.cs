using UnityEngine;

/// <summary>
/// A store item paid for with in-game money through PurchaseManager.
/// </summary>
public class StoreItem_Classic : StoreItem 
{
	public StoreData.Classic type;

	public static event StoreItemEventHandler onBuySequenceCompleted;
	public delegate void StoreItemEventHandler ();

	public override void setUpInitials ()
	{
		isBought = DataCenter.Instance.storeData.getStoreItemClassic (type);
	}
	
	public void startBuySequence ()
	{
		// Note : For now most of single buy items does not need
		// to have any details like. above, the items do not need to be initialized
		if (use == ItemUse.Use.SINGLE_USE)
		{
			// A single-use item already bought does no purchase, but it is still saved and the
			// event still fires below.
			if (!isBought) 
			{
				if (buy ())
				{
					isBought = true;
					buySuccessful ();
					refresh ();
				}
			}
		} 
		else if (use == ItemUse.Use.MULTI_USE)
		{
			// Special case items can be purchased multiple times
			if (buy ())
			{
				// No need to make is bought true
				buySuccessful ();
				refresh ();
			}
		}
		
		// Update item in data center
		DataCenter.Instance.storeData.setStoreItemClassic (type, isBought, true);
		
		// Event
		if (onBuySequenceCompleted != null)
		{
			onBuySequenceCompleted ();
		}
	}
	
	bool buy ()
	{
		return Management.Instance.purchaseManager.purchase (itemCost);
	}
	
	public virtual void buySuccessful ()
	{
	}
	
	public virtual void refresh ()
	{
	}
}
