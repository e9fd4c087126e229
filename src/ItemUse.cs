/*
 * Says whether a reward can be won only once or repeatedly.
 */
using UnityEngine;

public class ItemUse  {

	public enum Use{
		SINGLE_USE,  
		MULTI_USE 
	}
}
