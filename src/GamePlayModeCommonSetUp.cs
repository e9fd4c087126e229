/*
 * Base for setup pieces that several modes share. setUp runs fixed hooks in order (pre, managers,
 * manager settings, detectors, game ends, UI parts, post), and subclasses fill only the ones they
 * need.
 */
using UnityEngine;

public class GamePlayModeCommonSetUp : MonoBehaviour 
{

	public virtual void setUpInitials()
	{
		
	}

	public virtual void setUp()
	{
		// The order matters: managers start before their settings are applied, and settings are
		// applied before detectors and UI use them.
		setUpPre ();
		setUpManagers ();
		setUpManagerSettings ();
		setUpDetectors ();
		setUpGameEnds ();
		setUIGamePlayParts ();
		setUpPost ();
	}

	protected virtual void setUpPre()
	{

	}

	protected virtual void setUpManagers()
	{
		
	}

	protected virtual void setUpManagerSettings()
	{
		
	}

	protected virtual void setUpDetectors()
	{
		
	}

	protected virtual void setUpGameEnds()
	{
		
	}

	protected virtual void setUIGamePlayParts()
	{
		
	}
		

	public virtual void calculateGameEndings()
	{
		
	} 

	protected virtual void setUpPost()
	{
		
	}

	public virtual void reset()
	{
		
	}
}
