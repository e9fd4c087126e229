/*
 * State of a placed quest box: its quest type, taken and gift flags, the spawn point it occupies
 * and its spin component.
 */
using UnityEngine;

public class QuestBox : MonoBehaviour
{
	public QuestData.Quests questType;
	
	public bool isUsed;		// Use when it placed
	public bool isGiftQuestBox;
	
	[HideInInspector]
	public Transform spawnedPoint;	// Use when it placed

	
	[HideInInspector]
	public RotateY rotateY;
	
	public void reset()
	{
		questType = QuestData.Quests.NONE;
		isUsed = false;
		isGiftQuestBox = false;
		spawnedPoint = null;
		rotateY.enabled = false;
	}
}
