/*
 * Holds the gameplay camera references and lets other managers switch the gameplay cameras or the
 * main camera on and off, toggle the main camera's smooth follow, and place the camera directly.
 */
using UnityEngine;

public class CameraManager : GamePlayManager {

    public Camera mainCamera;
    public CamSmoothFollow mainCameraFollow;

    public Camera[] gamePlayCameraList;

	
	public override void setUpInitials () {
		base.setUpInitials ();
	}

    public void setCamerasActive(bool active)
    {
        for (int i = 0; i < gamePlayCameraList.Length; i++)
        {
            gamePlayCameraList[i].gameObject.SetActive(active);
        }
    }

    public void setMainCameraActive(bool active)
    {
        mainCamera.gameObject.SetActive(active);
    }

    public void followPlayer(bool active)
    {
        Management.Instance.cameraManager.mainCamera.GetComponent<CamSmoothFollow>().enabled = active;
    }

    /// <summary>
    /// Places the main camera above the given point by distanceY, with its rotation built from
    /// Euler degrees; for example, position (10, 0, 5) with distanceY 3 gives (10, 3, 5).
    /// </summary>
    public void setMainCameraPosition(Vector3 position, Vector3 rotation, float distanceY)
    {
        mainCamera.transform.position = new Vector3(position.x , position.y + distanceY , position.z);
        mainCamera.transform.rotation = Quaternion.Euler(rotation);
    }


    public override void reset()
    {
        base.reset();
    }

    
}
