/*
 * One selectable game-play mode. It runs its shared common setups and then its own special hooks
 * in a fixed order. Subclasses override only the hooks they need, and GamePlayModeManager finds
 * the mode by gamePlayModeType and calls setUp, calculateSpecialGameEndings, reset and
 * resetCommons.
 */
using UnityEngine;

public class GamePlayMode : MonoBehaviour 
{
	public bool isLocked = false;
	public GamePlayModes.Mode gamePlayModeType;

	public GamePlayModeCommonSetUp[] commonSetUpList; 

	public virtual void setUpInitials()
	{

	}

	public void setUpInitialsOfCommons()
	{
		for(int i = 0; i < commonSetUpList.Length; i++)
		{
			commonSetUpList[i].setUpInitials ();
		}
	}

	/// <summary>
	/// The common setups run first, in array order, so a special hook can override what they set,
	/// such as the drop times or the traffic limits.
	/// </summary>
	public void setUp()
	{
		for(int i = 0; i < commonSetUpList.Length; i++)
		{
			commonSetUpList[i].setUp ();
		}

		setUpSpeicalManagers ();
		setUpSpecialManagerSettings ();
		setUpSpecialDetectors ();
		setUpSpecialGameEnds ();
		setUpSpecialUIGamePlayParts ();

		// Theme and analytics come last, after all managers, detectors and UI parts exist.
		setUpTheme ();
		setUpAppAnalytics ();
	}


	protected virtual void setUpSpeicalManagers()
	{

	}

	protected virtual void setUpSpecialManagerSettings()
	{
		
	}

	protected virtual void setUpSpecialDetectors()
	{
		
	}

	protected virtual void setUpSpecialGameEnds()
	{
		
	}

	protected virtual void setUpSpecialUIGamePlayParts()
	{
		
	}

	public virtual void setUpTheme()
	{
		
	}

	public virtual void setUpAppAnalytics()
	{
		
	}

	public virtual void calculateSpecialGameEndings()
	{
		
	}

	public virtual void reset()
	{
		
	}

	public void resetCommons()
	{
		for(int i = 0; i < commonSetUpList.Length; i++)
		{
			commonSetUpList[i].reset ();
		}
	}



}
