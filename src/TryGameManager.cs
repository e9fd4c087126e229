/*
 * Builds the list of promoted games during manager setup. It keeps only direct children of
 * tryGameItemsListParent that have a TryGameItem whose isEligible returns true, in child order.
 */
using UnityEngine;
using System.Collections.Generic;

public class TryGameManager : GameManager 
{	
	public GameObject tryGameItemsListParent;
	public List<TryGameItem> tryGameItemsList;

	public override void setUpInitials ()
	{
		setUpTryGameItems ();
	}
	
	// Item setup
	void setUpTryGameItems ()
	{
		// Try game items list
		tryGameItemsList = new List<TryGameItem>();

		// Add eligible try game items
		for (int i = 0; i < tryGameItemsListParent.transform.childCount; i++) 
		{
			if (tryGameItemsListParent.transform.GetChild(i).GetComponent<TryGameItem>() != null)
			{
				TryGameItem takenItem = tryGameItemsListParent.transform.GetChild(i).GetComponent<TryGameItem>();
				if (takenItem.isEligible())
				{
					tryGameItemsList.Add (takenItem);
				}
			}
		}
	}
}
