/*
 * Holds the enums that configure Detector: its type label, the collision level and type filters,
 * and the action to apply; Detector.collided acts on HIDE_OBJECT.
 */
using UnityEngine;

public class Detectors : MonoBehaviour{

    public enum DetectorType
    {
        NONE,
        CRASH,
        HARD_CRASH,
        MONEY,
        TAXI,
        QUEST,
        FALL,
        NEAR_MISS
    };

    public enum CollisionLevel 
    {
        NONE,
        ANY,
        TAG,
        LAYER
    };
    
    public enum CollisionType
    {
        NONE,
        ANY,
        COLLISION_ENTER,
        TRIGGER_ENTER
    };
    
    public enum CollisionAction
    {
       NONE,
       HIDE_OBJECT,
       ANIMATE_HIDE_OBJECT
    };
}
