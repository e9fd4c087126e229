/*
 * Build states of the app; BtnTest hides its test button in PUBLISH.
 */
using UnityEngine;

public class AppStates {

	public enum State{
		DEVELOPMENT, // For development
		PUBLISH
	}
}
