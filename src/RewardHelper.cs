/*
 * Formats a progress value and its target as text such as 100/1000.
 */
using UnityEngine;

public class RewardHelper : MonoBehaviour {

	public static string getValueDescription(int progressingNumber,int target){
		// Example: $100 / $1000
		return progressingNumber + "/" + target;
	}
}
