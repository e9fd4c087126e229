using UnityEngine;

/// <summary>
/// Base of every manager object; isLog switches the manager's own logs.
/// </summary>
public class Manager : MonoBehaviour {

	public bool isLog = true;
}
