/*
 * Data component tagging a quest target with a destination type, quest type and description.
 */
using UnityEngine;

public class QuestDestination : MonoBehaviour
{
	public enum Type {NONE, END, CONTINUE}
	
	public Type destinationType;
	public QuestData.Quests questType;
	public string description;
}
