/*
 * Places MapPointer markers on a 2D map UI by scaling world x/z positions into map-local x/y while
 * the map menu is open, and moves the player vehicle to one of three teleport points.
 * setUpInitials collects the MapPointer children of mapPointersContainer and stops them all. The
 * map menu's open event starts each active pointer that has a world target. The close event and
 * reset stop every pointer. Teleporting depends on selectTeleportPointId being called after the
 * map opens, because opening clears the choice to 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapGpsManager : GameManager {
	
	// Warnings !!!
	// Map top left corner and bottom right corner should lay on same ratio
	#region globals

	public Transform topLeftCornerReal;
	public Transform bottomRightCornerReal;

	public Transform topLeftCornerMap;
	public Transform bottomRightCornerMap;

	public GameObject mapPointersContainer;
	public List<MapPointer> mapPointersList;

	// Teleport Points
	public Transform teleportPoint01;	
	public Transform teleportPoint02;
	public Transform teleportPoint03;

	// Teleport selection
	public int selectedTeleportPointId;
	
	#endregion

	/// <summary>
	/// The menu events are only handled while this component is enabled; when disabled, the
	/// pointers keep whatever state they last had.
	/// </summary>
	void OnEnable () 
	{
		UI_Menu.onUIMenuOpened += menuMapOpened;
		UI_Menu.onUIMenuClosed += menuMapClosed;
	}
	
	
	void OnDisable()
	{
		UI_Menu.onUIMenuOpened -= menuMapOpened;
		UI_Menu.onUIMenuClosed -= menuMapClosed;
	}

	public override void setUpInitials()
	{
		base.setUpInitials ();

		// Collect all sub map pointers
		mapPointersList = new List<MapPointer>();
		// Only direct children of the container are scanned, and a child without a MapPointer
		// component is skipped.
		for (int i = 0; i < mapPointersContainer.transform.childCount; i++)
		{
			if (mapPointersContainer.transform.GetChild(i).GetComponent<MapPointer>() != null)
			{
				mapPointersList.Add(mapPointersContainer.transform.GetChild(i).GetComponent<MapPointer>());
			}
		}

		// Default condtion of map pointer
		for (int i = 0; i < mapPointersList.Count; i++)
		{
			stopMapPointer(mapPointersList[i]);
		}
	}

	#region events
	
	public void menuMapOpened (UI_Menus.Menu menuType)
	{
		if (menuType == UI_Menus.Menu.MAP)
		{
			for (int i = 0; i < mapPointersList.Count; i++)
			{
				// The && means getRealObjectPosition is only called for active pointers, and
				// MapPointerQuestDestination relies on that. A pointer whose target is null stays
				// hidden.
				if (mapPointersList[i].isActive() && mapPointersList[i].getRealObjectPosition() != null)
				{
					startMapPointer(mapPointersList[i], mapPointersList[i].getRealObjectPosition());
				}
			}

			// Defaults
			selectedTeleportPointId = 0;
		}
	}

	public void menuMapClosed (UI_Menus.Menu menuType)
	{
		if (menuType == UI_Menus.Menu.MAP)
		{
			for (int i = 0; i < mapPointersList.Count; i++)
			{
				stopMapPointer(mapPointersList[i]);
			}
		}
	}

	#endregion

	#region controlls

	public void startMapPointer(MapPointer mapPointer, Transform realObjectPosition)
	{
		mapPointer.gameObject.SetActive(true);

		//--------------
		// Widths
		float realWidth = bottomRightCornerReal.position.x - topLeftCornerReal.position.x;
		float realheight = topLeftCornerReal.position.z - bottomRightCornerReal.position.z;

		float mapWidth = bottomRightCornerMap.localPosition.x - topLeftCornerMap.localPosition.x;
		float mapheight = topLeftCornerMap.localPosition.y - bottomRightCornerMap.localPosition.y;

		// Ratios
		float ratioW = mapWidth / realWidth;
		float ratioH = mapheight / realheight;

		// Relative x and z taken
		float takenRelativeWidth = (realObjectPosition.position.x - topLeftCornerReal.position.x) * ratioW;
		float takenRelativeHeight = (realObjectPosition.position.z - bottomRightCornerReal.position.z) * ratioH;
		
		// Only x and y are replaced; the container keeps its current local z.
		mapPointer.mainContainer.transform.localPosition = new Vector3(
			topLeftCornerMap.localPosition.x +  takenRelativeWidth,
			bottomRightCornerMap.localPosition.y  +  takenRelativeHeight,
			mapPointer.mainContainer.transform.localPosition.z);

		mapPointer.start ();
	}
	
	/// <summary>
	/// stop() runs before the object is deactivated.
	/// </summary>
	public void stopMapPointer(MapPointer mapPointer)
	{
		mapPointer.stop ();
		mapPointer.gameObject.SetActive(false);
	}

	#endregion

	#region teleportaion

	public void selectTeleportPointId(int id)
	{
		selectedTeleportPointId = id;
	}

	public void teleport()
	{
		// The 250 is charged only when a point is picked; with none, only the notification shows.
		if (selectedTeleportPointId == 0 || Management.Instance.purchaseManager.purchaseTeleport())
		{
			// Reached either when the id is 0 or when purchaseTeleport succeeded for a nonzero id.
			// Any id other than 1, 2 or 3 falls to the notification branch.
			if (selectedTeleportPointId == 1)
			{
				teleportToPoint(teleportPoint01);
				
			}else if (selectedTeleportPointId == 2)
			{
				teleportToPoint(teleportPoint02);

			}else if (selectedTeleportPointId == 3)
			{
				teleportToPoint(teleportPoint03);
			}
			else
			{
				log("Cannot find teleport id, check buttons id");

				// Show notification
				UI_MainManager.Instance.uiNotificationManager.showNotification(
					new UI_Notification_General_Data(
						"HI,", "Please select a teleportaion point on map", 0.5f, 2.5f));
			}
		}

	}

	/// <summary>
	/// The game is unpaused before the vehicle is placed at the point's position and Euler
	/// rotation.
	/// </summary>
	void teleportToPoint(Transform teleportPoint)
	{
		// Unpause game
		Management.Instance.gameStartManager.pauseGame (false);

		// Move and rotate vehicle to new location
		Management.Instance.vehicleManager.playerVehicle.resetVehiclePosition(teleportPoint.position, teleportPoint.rotation.eulerAngles);
	}

	#endregion

	/// <summary>
	/// Besides hiding the pointers, reset clears the teleport choice so a later teleport() shows
	/// the notification.
	/// </summary>
	public override void reset ()
	{
		base.reset ();

		// Default condtion of map pointer
		for (int i = 0; i < mapPointersList.Count; i++)
		{
			stopMapPointer(mapPointersList[i]);
		}

		// Defaults
		selectedTeleportPointId = 0;
	}
	
	#region logs
	
	void log (string info)
	{
		MasterDebug.log ("MapGpsManager: "+info);
	}
	
	#endregion
}
