/*
 * Runs the garage scene, where cars are previewed, bought, unlocked and chosen. Opening or closing
 * the garage menu shows or hides the garage world, lights and camera placement. Next and previous
 * wrap through the list and skip cars not in use. setCarPreview only shows a car, while
 * setCarGameStart makes it the player's car for a run. Both raise onSetCar with asPreview telling
 * them apart, and lock states come from the saved car data.
 */
using UnityEngine;

public class GarageManager : GameManager
{		
	/// <summary>
	/// asPreview is true from setCarPreview and false from setCarGameStart.
	/// </summary>
	public delegate void GarageManagerSetCar(Car carSelected, bool asPreview);
	public static event GarageManagerSetCar onSetCar;

	public GameObject worldGarage;
	public Transform cameraPoint;

	public Transform playerPoint;

	public Light spotLight;
	public Light pointLight;

	public Car[] carList;
	public Car carSelected;
	public Transform tyresFront;

	public int carCount;
	public int currentCarListIndex;

	/// <summary>
	/// Menu open and close events drive the garage only while this object is enabled.
	/// </summary>
	void OnEnable()
	{
		UI_Menu.onUIMenuOpened += enterGarageScene;
		UI_Menu.onUIMenuClosed += exitGarageScene;
	}

	void OnDisable()
	{
		UI_Menu.onUIMenuOpened -= enterGarageScene;
		UI_Menu.onUIMenuClosed -= exitGarageScene;
	}

	public override void setUpInitials ()
	{
		base.setUpInitials ();

		worldGarage.SetActive (false);
		// carCount, not carList.Length, is the wrap limit for next and previous.
		carCount = StartEssentials.Instance.carCount;

		setCarsFromDatabase ();
	}
		
	public void setCarsFromDatabase()
	{		
		for(int i = 0; i < carList.Length; i++)
		{
			// Also stores each car's array position, which the preview and purchase calls use as
			// its list index.
			carList [i].isCarLocked = DataCenter.Instance.carData.getCarLockCondition (carList [i].carID);
			carList [i].carListIndex = i;
		}
	}

	/// <summary>
	/// Ignores every menu but GARAGE. It parks the camera at cameraPoint without following and
	/// previews the saved player car.
	/// </summary>
	public void enterGarageScene(UI_Menus.Menu menuType)
	{
		if(menuType == UI_Menus.Menu.GARAGE)
		{
			worldGarage.SetActive (true);

			Management.Instance.cameraManager.followPlayer (false);
			Management.Instance.cameraManager.setMainCameraPosition (cameraPoint.position, cameraPoint.rotation.eulerAngles, 0);

			//Player car will be setted as selected car
			setCarPreview(getCarByID (DataCenter.Instance.playerData.playerCar).carListIndex);

			spotLight.gameObject.SetActive (true);
			pointLight.gameObject.SetActive (true);

			UI_MainManager.Instance.uiMenuManager.showMenuBackground (false);

			Management.Instance.cameraManager.setMainCameraActive(true);
		}		
	}

	/// <summary>
	/// Restores camera follow, the lights and the menu background, then hides the garage world.
	/// </summary>
	public void exitGarageScene(UI_Menus.Menu menuType)
	{
		if(menuType == UI_Menus.Menu.GARAGE)
		{
			
			Management.Instance.cameraManager.followPlayer (true);

			spotLight.gameObject.SetActive (false);
			pointLight.gameObject.SetActive (false);

			UI_MainManager.Instance.uiMenuManager.showMenuBackground (true);

			worldGarage.SetActive (false);
		}
	}
		
	public void showNextCar()
	{
		// Wraps forward: with carCount 5, index 4 becomes 5 and then 0.
		currentCarListIndex ++;

		if(currentCarListIndex >= carCount)
		{
			currentCarListIndex = 0;
		}

		//Checking car inuse, on the way
		if(!carList[currentCarListIndex].isInUse)
		{
			log ("Developer deciced this car not in use:" + carList[currentCarListIndex].carID);
			// Recursion moves on to the next in-use car; after it returns, the same index is
			// previewed again here.
			showNextCar ();
		}

		setCarPreview (currentCarListIndex);
	}
		
	public void showPreviousCar()
	{
		currentCarListIndex --;

		// Wraps backward: index 0 becomes carCount - 1.
		if(currentCarListIndex < 0)
		{
			currentCarListIndex = carCount - 1;
		}

		//Checking car inuse, on the way
		if(!carList[currentCarListIndex].isInUse)
		{
			log ("Developer deciced this car not in use:" + carList[currentCarListIndex].carID);
			showPreviousCar ();
		}


		setCarPreview (currentCarListIndex);
	}

	/// <summary>
	/// Returns null only for an empty list; the index is used as given.
	/// </summary>
	public Car getCarByListIndex(int carListIndex)
	{
		Car carRequested = null;

		if(carList.Length > 0)
		{
			carRequested = carList [carListIndex];
		}

		if(carRequested == null)
		{
			log("Cannot find the car with ID: " + carListIndex);
		}

		return carRequested;
	}

	/// <summary>
	/// Returns the first car with this ID, or null after logging.
	/// </summary>
	public Car getCarByID(CarData.Cars carID)
	{
		Car carRequested =  null;

		if(carList.Length > 0)
		{
			for(int i = 0; i < carList.Length; i++)
			{
				if (carList [i].carID == carID) 
				{
					carRequested =  carList [i];
					break;
				}
			}
		}

		if(carRequested == null)
		{
			log("Cannot find the car with ID: " + carID);
		}

		return carRequested;
	}


	//For just preview in garage
	public void setCarPreview(int carListIndex)
	{
		// Shows the car at the given list index and moves the player vehicle onto playerPoint.
		carSelected = getCarByListIndex (carListIndex);

		if(carSelected != null)
		{			
			hideCars ();
			carSelected.setActiveCar (true);

			Management.Instance.vehicleManager.playerVehicle.transform.rotation = Quaternion.Euler(playerPoint.eulerAngles);
			Management.Instance.vehicleManager.playerVehicle.transform.position = playerPoint.position;

			if(carSelected != null && tyresFront != null)
			{
				// Only x is copied from the car's front-tyre pivot; y and z stay as they were.
				tyresFront.localPosition = new Vector3(carSelected.frontTyresDistancePivot.transform.localPosition.x, tyresFront.localPosition.y, tyresFront.localPosition.z);
			}

			// Keeps next and previous in step when a preview is chosen directly.
			currentCarListIndex = carListIndex;
			log ("Showing car as preview, car list index: " + carListIndex);

			if (onSetCar != null)
			{
				onSetCar (carSelected, true);
			}
		}
	}

	//For real Game
	public void setCarGameStart(CarData.Cars carID)
	{
		// Unlike the preview, this does not move the vehicle, and it writes the car back as
		// playerCar.
		carSelected = getCarByID (carID);

		if(carSelected != null)
		{			
			hideCars ();
			carSelected.setActiveCar (true);

			if(carSelected != null && tyresFront != null)
			{
				tyresFront.localPosition = new Vector3(carSelected.frontTyresDistancePivot.transform.localPosition.x, tyresFront.localPosition.y, tyresFront.localPosition.z);
			}

			DataCenter.Instance.playerData.playerCar = carID;

			currentCarListIndex = carSelected.carListIndex;
			log ("Selected car is set as player main car id: " + carID);

			if (onSetCar != null)
			{
				onSetCar (carSelected, false);
			}
		}
	}

	//Buy the previewed car, the purchase manager unlocks it when paid
	public void purchaseCar()
	{
		// Passes the list index of the car now previewed.
		Management.Instance.purchaseManager.purchaseCar (currentCarListIndex);
	}

	public void unlockCar(int carIndex)
	{
		Car car = getCarByListIndex (carIndex);
		// Updates both the car in the scene and the saved lock state.
		car.isCarLocked = false;
		DataCenter.Instance.carData.setCarLockCondition (car.carID, false, true);
	}

	//Make the previewed car the player's car, only when it is unlocked
	public void useCar()
	{
		// A locked or missing selection is ignored.
		if (carSelected != null && !carSelected.isCarLocked)
		{
			DataCenter.Instance.playerData.setPlayerCar (carSelected.carID, true);
		}
	}

	/// <summary>
	/// Hides every car before one is shown, so only one stays active.
	/// </summary>
	public void hideCars()
	{
		for(int i = 0; i < carList.Length; i++)
		{
			carList[i].setActiveCar (false);
		}
		log ("All cars hidden now");
	}

	public void hideCar(int index)
	{
		getCarByListIndex(index).setActiveCar (false);
	}

	private void log(string info)
	{
		MasterDebug.log (this.GetType () + ": " + info);
	}
}
