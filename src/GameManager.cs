using UnityEngine;

/// <summary>
/// A manager under Management: setUpInitials runs once at start (Management.setUp), reset after each run.
/// </summary>
public class GameManager : Manager {

	public virtual void setUpInitials() {
	}

	public virtual void reset() {
	}
}
