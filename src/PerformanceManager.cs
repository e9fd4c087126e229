/*
 * Applies runtime settings during manager setup. In the PUBLISH app state it switches off both
 * MasterDebug flags, and in every state it sets a 60 fps frame-rate target.
 */
using UnityEngine;

public class PerformanceManager : GameManager
{
	#region initilization
	
	public override void setUpInitials ()
	{
		setPerformanceSettings ();
	}
	
	void setPerformanceSettings ()
	{
		// Turn off debuggings in all publishable app
		if (App.Instance.state == AppStates.State.PUBLISH) 
		{
			// These go through Debug.Log directly, so they still print even though MasterDebug is
			// switched off just below.
			Debug.Log (this.GetType () + ": App state PUBLISH, turning off debuggings");
			Debug.Log (this.GetType () + ": Only intiial app states and third party scripts will debug");

			MasterDebug.isMasterDebugActive = false;
			MasterDebug.isMasterDebugImportantActive = false;
		} 

		// Framerate
		Application.targetFrameRate = 60;
	}
	
	#endregion
	
	#region logs
	
	void log (string info)
	{
		if (isLog)
			MasterDebug.log ("PerformanceManager: "+info);
	}
	
	#endregion
}
