/*
 * Map marker for the current quest's destination. It is active only when a quest is active,
 * currentQuest exists, and that quest has a component implementing IHasQuestDestination; its label
 * is the destination's description.
 */
using UnityEngine;

public class MapPointerQuestDestination : MapPointer 
{
	public override bool isActive ()
	{
		// Pointer active conditions
		bool isActive = false;
		if (Management.Instance.questManager.isQuestActive)
		{
			if (Management.Instance.questManager.currentQuest != null)
			{
				// Check IHasQuestDestination interface
				if (
					Management.Instance.questManager.currentQuest.GetComponent(typeof(IHasQuestDestination)) != null) 
				{
					isActive = true;
				}
			}
		}

		return isActive;
	}

	public override void setUp ()
	{
		if (isActive())
		{
			uiLabel.text = ((IHasQuestDestination)Management.Instance.questManager.currentQuest.GetComponent(typeof(IHasQuestDestination))).getQuestDestination().description;
		}
	}

	/// <summary>
	/// There are no checks here, so it must only be called after isActive returned true, as
	/// MapGpsManager does.
	/// </summary>
	public override Transform getRealObjectPosition ()
	{
		return ((IHasQuestDestination)Management.Instance.questManager.currentQuest.GetComponent(typeof(IHasQuestDestination))).getQuestDestination().transform;
	}
}
