using UnityEngine;

/// <summary>
/// A development helper run by DevelopmentManager, which is on only in the DEVELOPMENT state.
/// </summary>
public class Development : MonoBehaviour {

	public virtual void setUpInitials() {
	}

	public virtual void reset() {
	}
}
