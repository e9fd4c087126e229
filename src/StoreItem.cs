using UnityEngine;

/// <summary>
/// The base class for store entries. The subclasses read the bought state from DataCenter and apply
/// what was bought.
/// </summary>
public class StoreItem : ManagerItem 
{
	// Variables
	public ItemUse.Use use;
	public bool isBought;
	public int itemCost;

	// UI
	public string headline = "Store Item";
	public string decription = "Store Item Desription";
	public string value = string.Empty;
	public string itemCostString = string.Empty;

	// Happens at singletone setup at app start
	// // Reads / grabs data from data center - to check if it is earned or not
	public virtual void setUpInitials ()
	{	
	}

	// Happens as a part of data update, i.e. setup of inital data but after data has been
	// loaded from data center - adding or modifying values and instances
	public virtual void setUpFunctionality ()
	{
	}

	public virtual void refresh ()
	{
	}

}
