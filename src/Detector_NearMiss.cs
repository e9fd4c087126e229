/*
 * Rewards passing close to a Crashable object with slow motion, random money and the static
 * onNearMiss event, at most once per cooldown of timerAvaliabilityRange seconds.
 */
using UnityEngine;

public class Detector_NearMiss : Detector {
    
    private float timerAvaliability = 0;
    public bool isNearMissAvailable = true;
    private float timerAvaliabilityRange = 10;

    public float slowMotionTime = 1;

    public delegate void NearMissEventHandler(GameObject  thisObject, GameObject nearMissedObject, float slowMotionTime);
    public static event NearMissEventHandler onNearMiss;


    void Update()
    {
        timerAvaliability += Time.deltaTime;
        // Every triggered near miss zeroes timerAvaliability, so the 10-second wait runs from the
        // last near miss; the periodic re-enable also keeps the flag true while idle.
        if (timerAvaliability > timerAvaliabilityRange)
        {
            isNearMissAvailable = true;
            timerAvaliability = 0;
        }
    }

    public override void collided(GameObject go)
    {
        base.collided(go);

        nearMiss(go);
    }

    public void nearMiss(GameObject nearMissedObject)
    {

        if (isNearMissAvailable)
        {
            Crashable crashable = nearMissedObject.GetComponent<Crashable>();
            if (crashable != null)
            {
                if (!crashable.isCrashed && crashable.isNearMissAvailable)
                {
                    collisonCounter++;
                    isNearMissAvailable = false;
                    timerAvaliability = 0;
                    // Marking the object crashed blocks a second near miss on it and also keeps
                    // Detector_Crash from counting it as a crash later.
                    crashable.isCrashed = true;
                    Management.Instance.timeManager.startSlowMotion(slowMotionTime);
                    // Integer Random.Range excludes its upper bound, so the reward is 10 to 49.
                    DataCenter.Instance.gameData.moneyEarnedNearMiss = Random.Range(10,50);
                    DataCenter.Instance.gameData.currentMoney += DataCenter.Instance.gameData.moneyEarnedNearMiss;


                    
                    if (onNearMiss != null)
                    {
                        onNearMiss(this.gameObject, nearMissedObject, slowMotionTime);
                    }
                }
            }
        }

        
    }


    public override void reset()
    {
        base.reset();
        isNearMissAvailable = true;
        timerAvaliability = 0;
    }

}
