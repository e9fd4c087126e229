/*
 * Map marker for the daily chest quest. It is active while the gift quest flag is set and follows
 * questBoxGiftPosition, returning null when that is unset.
 */
using UnityEngine;

public class MapPointerGift : MapPointer
{
	public override bool isActive ()
	{
		return Management.Instance.questManager.isGiftQuestActive;
	}

	public override void setUp ()
	{
		if (isActive())
		{
			uiLabel.text = "DAILY CHEST QUEST";
		}
	}

	public override Transform getRealObjectPosition ()
	{
		Transform position = null;
		
		if (Management.Instance.questManager.questBoxGiftPosition != null)
		{
			position = Management.Instance.questManager.questBoxGiftPosition;
		}
		
		return position;
	}
}
