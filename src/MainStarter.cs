using UnityEngine;

public class MainStarter : MonoBehaviour {

	// Whatever scene is put (first scene) is loaded here ( from 1st to last scene )
	// Places a container in order to make "singleton-like" objects get ready
	// Tasks: Loaded once in the scene (if more than once, removed). "Loaded" means setting levels, getting ready, connect other manager with each other
	// Setting DataCenter essentials and loading DataObjects
	// DataCarrier is essential and protected in regardless of Scene. It is never removed or destroyed.


	// Waking up the objects
	void Awake () {
		MasterDebug.log ("------------");
		MasterDebug.log ("######################################################################");
		MasterDebug.log ("# MAIN STARTER: Setting up the game. (First scriprt ever should be called)");
		MasterDebug.log ("# APP PACKGAGE NAME: com.example.carsimulator2");
		MasterDebug.log ("# APP NAME: Car Simulator 3D 2016: Driver");
		MasterDebug.log ("# APP STORE: " + App.Instance.store);
		MasterDebug.log ("# APP STATE: " + App.Instance.state);
		MasterDebug.log ("######################################################################");
		MasterDebug.log ("------------");

		setUp ();
	}

	private void setUp(){
		// Game time stays frozen until something later sets timeScale again.
		Time.timeScale = 0;	// Initially stop everything.

		// Order matters: data loads before settings, managers and UI that read it.
		StartEssentials.Instance.setUp ();	// Check Start Essentials, open unstoppable manager objects for stability
		DataCenter.Instance.setUp ();	// Get datas from DataObject group. Loading from database done here        
		SettingsManager.Instance.setUp();	// Settings up + Check initial //VIZUALITY CHANGE

		// ### AUDIO READY ###
		Management.Instance.setUp ();	// Initial stuffs that main class waked up each time	

		UI_MainManager.Instance.setUp ();	// Get ready UI Menus
		// ### AUDIO READY ###

		DataCenter.Instance.appAnalyticsData.increaseCountUniversal (AppAnalyticsData.CountsUniversal.APP_OPEN, false); // Increase APP OPEN during the game (YOu can check remember me, or display hello)
	}

	void Start(){	// Call normal here. Awake was for waking up and load the SAVED stuffs

		// Load the menu in the beginning which is HOME for instance. Available screens: Title, Home, Menu etc.
		UI_MainManager.Instance.setMenu (UI_Menus.Menu.HOME);
	}

}
