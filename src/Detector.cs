/*
 * Base for trigger detectors: the configuration fields describe what to react to, collided applies
 * the configured hide action and then calls the takeAction hook, and subclasses extend collided or
 * takeAction.
 */
using UnityEngine;

public class Detector : MonoBehaviour {

    public Detectors.DetectorType detectorType;

    public Detectors.CollisionLevel collisionLevel = Detectors.CollisionLevel.ANY;
    public Detectors.CollisionType collisionType = Detectors.CollisionType.ANY;

    public Detectors.CollisionAction collisionAction;

    public string tagCollisionObject = "CollidableObject";
    public LayerMask detectionLayer;

    public GameObject[] ignoredObjects;

    public int collisonCounter;


    /// <summary>
    /// Subclasses call this first, so a HIDE_OBJECT detector deactivates the object before their
    /// own handling runs.
    /// </summary>
    public virtual void collided(GameObject go)
    {
        if (collisionAction == Detectors.CollisionAction.HIDE_OBJECT)
        {
            go.SetActive(false);
        }
        
        takeAction();
    }

    public bool isObjectIgnored(GameObject go)
    {
        return false;
    }

    public virtual void takeAction()
    {

    }

    public virtual void reset()
    {
        collisonCounter = 0;
    }

    private void log(string info)
    {
        MasterDebug.log("Detector" + detectorType.ToString() + ": " + info);
    }

}
