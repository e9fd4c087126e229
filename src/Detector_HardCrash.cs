/*
 * Detects a hard crash by keeping itself at the player's x each frame and firing once when the
 * player's front pivot falls behind that x; it then stays idle until reset.
 */
using UnityEngine;

public class Detector_HardCrash : Detector {

    public Transform player;
    public Transform playerFrontPivot;
    public bool isHardCrashed = false;

    public static event HardCrashDetectorEventHandler onObjectHardCrashed;
    public delegate void HardCrashDetectorEventHandler(GameObject crasher, GameObject crashedObject, int crashCounter);

    // Update is called once per frame
    void Update()
    {
        if (!isHardCrashed)
        {
            updateFollow();
            updateDetection();
        }
    }

    private void updateFollow()
    {
        transform.position = new Vector3(player.position.x, transform.position.y, transform.position.z);
    }

    private void updateDetection()
    {
        // Follow runs before this check, so the comparison uses the current player x: a player at
        // 100 with the front pivot at 98 triggers a hard crash.
        if (playerFrontPivot.position.x < transform.position.x)
        {
            hardCrash();
        }
    }

    private void hardCrash()
    {
        isHardCrashed = true;
        log("HardCrash");
        if (onObjectHardCrashed != null)
        {
            // The counter argument is always 0 here.
            onObjectHardCrashed(this.gameObject, playerFrontPivot.gameObject, 0);
        }
        else
        {
            log("Target event is null! (No Subscribers)");
        }
    }

    public override void reset()
    {
        isHardCrashed = false;
        transform.position = new Vector3(player.position.x, transform.position.y, transform.position.z);
    }

    private void log(string info)
    {
        MasterDebug.log("HardCrashDetector: " + info);
    }
}
