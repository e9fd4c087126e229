/*
 * Data on a pickup: its rarity tier, whether it was collected, and its value as an int or a float.
 */
using UnityEngine;

public class CollectableObject : MonoBehaviour {

    public enum CreateType
    {
        ALWAYS,
        COMMON,
        UNCOMMON,
        RARE,
        VERY_RARE
    }

    public CreateType createType;
    public bool isCollected;
    public int valueAsInt;
    public float valueAsFloat;
}
