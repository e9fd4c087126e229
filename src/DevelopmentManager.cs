/*
 * Collects the development helpers, the FPS display and the screenshot taker, calls setUpInitials
 * and reset on each of them, and in a PUBLISH build disables its own GameObject after setting them
 * up.
 */
using UnityEngine;
using System.Collections.Generic;

public class DevelopmentManager : GameManager
{
	public List<Development> developmentObjectsList;

	public FPSDisplay fpsDisplay;
	public TakeScreenShot takeScreenShot;

	public override void setUpInitials ()
	{
		// The list is built anew on each call, so repeated setup does not add the same helpers
		// twice.
		developmentObjectsList = new List<Development>();

		addDevelopmentObjects();
		setUpDevelopmentObjects();

		// The helpers are still set up first, and only then is the whole object turned off.
		if(App.Instance.state == AppStates.State.PUBLISH)
		{
			Debug.Log(this.GetType() + ": App state PUBLISH, turning off development");
			gameObject.SetActive(false);
		}
	}

	public void addDevelopmentObjects()
	{
		developmentObjectsList.Add(fpsDisplay);	
		developmentObjectsList.Add(takeScreenShot);	
	}

	public void setUpDevelopmentObjects()
	{
		for(int i= 0; i < developmentObjectsList.Count; i++)
		{
			developmentObjectsList[i].setUpInitials();
		}
	}

	public override void reset()
	{
		for(int i= 0; i < developmentObjectsList.Count; i++)
		{
			developmentObjectsList[i].reset();
		}
	}

}
