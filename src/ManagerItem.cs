using UnityEngine;

/// <summary>
/// An item a manager collects from its list parent (reward, store item, promo); one switched off
/// through isInUse is left out.
/// </summary>
public class ManagerItem : MonoBehaviour {

	public bool isInUse = true;
}
