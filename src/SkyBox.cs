/*
 * Each tick, moves the sky object to sit 50 units above the player point.
 */
using UnityEngine;

public class SkyBox : MonoBehaviour {

    public Transform playerPoint;

    public void updateSkyBox(){
        transform.position = new Vector3(playerPoint.position.x, playerPoint.position.y + 50, playerPoint.position.z);
    }
}
