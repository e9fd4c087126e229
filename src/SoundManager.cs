/*
 * Toggles menu music and vehicle motor sounds on screen changes. It subscribes to
 * UI_Screen.onUIScreenOpened in setUpInitials and unsubscribes in OnDestroy. It also sets the
 * master volume.
 */
using UnityEngine;

public class SoundManager : GameManager {
	
	#region globals

	public GameObject menuAudio;

	#endregion

	#region initilization
	
	public override void setUpInitials ()
	{
		// Events
		UI_Screen.onUIScreenOpened += setScreenAudio;
	}
	
	void Enable ()
	{

	}
	
	void OnDestroy()
	{
		UI_Screen.onUIScreenOpened -= setScreenAudio;
	}

	#endregion

	#region controlls
	
	public void setMainVolume (float volume)
	{
		// Clamps the volume to the range 0 to 1: 1.5 becomes 1, -0.2 becomes 0, and 0.4 is kept as
		// it is.
		if (volume > 1)
		{
			AudioListener.volume = 1;

		}else if (volume < 0)
		{
			AudioListener.volume = 0;
		} else {
			AudioListener.volume = volume;
		}
	}

	public void setMenuAudio (bool active)
	{
		menuAudio.SetActive (active);
	}

	public void setScreenAudio (UI_Screens.Screen screenType)
	{
		log ("FIRE SCREEN CHANGED!");

		// Any screen other than MENU or GAME_PLAY leaves both the audio and the motor sounds
		// unchanged.
		if (screenType == UI_Screens.Screen.MENU) 
		{
			// Audio
			setMenuAudio (true);
			
			// Motor sounds
			Management.Instance.vehicleManager.playerVehicle.setSounds( false );

		} else if (screenType == UI_Screens.Screen.GAME_PLAY) 
		{
			// Audio
			setMenuAudio (false);
			
			// Motor sounds
			Management.Instance.vehicleManager.playerVehicle.setSounds( true );
		}
	}

	#endregion
	
	#region logs
	
	void log (string info)
	{
		MasterDebug.log ("SoundManager: "+info);
	}
	
	#endregion
}
