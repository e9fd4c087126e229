/*
 * Counts a crash only on an object with a Crashable component that is not yet crashed and allows
 * crashing, and only when no timed ignore window from startIgnoreCrash is running. Each counted
 * crash increments the game data crash total and raises the static onObjectCrashed event with the
 * running count.
 */
using UnityEngine;

public class Detector_Crash : Detector {

    public bool isIgnoreCrash = false;
    private float ignoreCrashDuration;
    private float timer;
    public static event Detector_CrashEventHandler onObjectCrashed;
    public delegate void Detector_CrashEventHandler(GameObject crasher, GameObject crashedObject, int crashCounter);

    private void Update()
    {
        if (isIgnoreCrash)
        {
           timer +=  Time.deltaTime;
           // The flag clears once ignoreCrashDuration seconds have passed since it was set.
           if (timer > ignoreCrashDuration)
           {
               isIgnoreCrash = false;
               timer = 0;
           }
        }
    }

    /// <summary>
    /// The timer is not reset here, so calling this during an active window keeps the time already
    /// counted: at timer 1.5, a new duration of 2 ends after 0.5 more seconds.
    /// </summary>
    public void startIgnoreCrash(float timeToIgnore)
    {
        isIgnoreCrash = true;
        ignoreCrashDuration = timeToIgnore;
    }

    public override void collided(GameObject go)
    {
        base.collided(go);

        crashed(go);
    }

    public void crashed(GameObject crashedObject)
    {
        Crashable crashable = crashedObject.GetComponent<Crashable>();
        if (crashable != null)
        {
            if (!crashable.isCrashed && crashable.isCrashAvailable && !isIgnoreCrash)
            {
                collisonCounter++;
                DataCenter.Instance.gameData.currentCrash ++;
                log("Number of crashes: " + collisonCounter);

           
                // Marking the object crashed stops it from counting again, both here and in the
                // near-miss detector.
                crashable.isCrashed = true;

                broadcast(this.gameObject, crashedObject);


            } 
        }
        else
        {
            log("It is not crashabel object");
        }
       
    }




    private void broadcast(GameObject crasher, GameObject crashedObject)
    {
        if (onObjectCrashed != null)
        {
            onObjectCrashed(crasher, crashedObject, collisonCounter);
        }
        else
        {
            log("Target event is null!");
        }
    }

    private void log(string info)
    {
        MasterDebug.log("DetectorCrash " + info);
    }
}
