/*
 * Routes Unity collision and trigger callbacks to Detector components. setUp creates the two
 * lists, and useDetector switches a detector on and adds it to activeDetectorsList. Each enter
 * callback then filters that list by collision type, ignore list, and tag or layer before calling
 * collided on each match. pauseDetector and pauseDetectors hide and restore detectors already in
 * use, tracking them in pausedDetectorsList. reset empties both lists, resets every detector and
 * hides its object, and getDetector is the lookup by DetectorType shared by all the per-type
 * methods.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Forwards physics contacts on this object to its active detectors. It does nothing while isActive
/// is false.
/// </summary>
public class DetectorAttachment : MonoBehaviour {

    /// <summary>
    /// Gates both enter callbacks. reset sets it back to false, so it must be set true again before
    /// any contact reaches a detector.
    /// </summary>
    public bool isActive = false;
    /// <summary>
    /// Holds every detector this attachment can use. getDetector searches it in order, so when two
    /// entries share a type only the first is ever found.
    /// </summary>
    public Detector[] detectorsList;
    /// <summary>
    /// useDetector fills this without duplicates, and a paused detector keeps its place here.
    /// </summary>
    public List<Detector> activeDetectorsList;
    public List<Detector> pausedDetectorsList;

    void OnCollisionEnter(Collision collision)
    {
        if (isActive)
        {
            // Each matching detector in the list gets the contact, so one contact can trigger
            // several detectors.
            for (int i = 0; i < activeDetectorsList.Count; i++)
            {
                if (activeDetectorsList[i].collisionType == Detectors.CollisionType.TRIGGER_ENTER || activeDetectorsList[i].collisionType == Detectors.CollisionType.ANY)
                {
                    if (!activeDetectorsList[i].isObjectIgnored(collision.gameObject))
                    {
                        if(activeDetectorsList[i].collisionLevel == Detectors.CollisionLevel.ANY)
                        {
                            // With level ANY, a match on either the tag or the layer is enough.
                            // The layer test builds a one-bit mask: an object on layer 8 gives 1
                            // << 8 = 256, which matches only if bit 8 is set in detectionLayer.
                            if (collision.gameObject.tag == activeDetectorsList[i].tagCollisionObject || ((1 << collision.gameObject.layer) & activeDetectorsList[i].detectionLayer) != 0)
                            {
                                activeDetectorsList[i].collided(collision.gameObject);
                            }
                        }
                        else if(activeDetectorsList[i].collisionLevel == Detectors.CollisionLevel.LAYER)
                        {
                            if (((1 << collision.gameObject.layer) & activeDetectorsList[i].detectionLayer) != 0)
                            {
                                activeDetectorsList[i].collided(collision.gameObject);
                            }
                        }
                        else if(activeDetectorsList[i].collisionLevel == Detectors.CollisionLevel.TAG)
                        {
                            // TAG level compares the tag alone, so the object's layer plays no
                            // part here.
                            if (collision.gameObject.tag == activeDetectorsList[i].tagCollisionObject)
                            {
                                activeDetectorsList[i].collided(collision.gameObject);
                            }
                        }
                    }
                  
                }
                    
            }
        }
        
    }

    void OnTriggerEnter(Collider other)
    {
        if (isActive)
        {
            for (int i = 0; i < activeDetectorsList.Count; i++)
            {
                // Same filtering as OnCollisionEnter, but for trigger contacts.
                if (activeDetectorsList[i].collisionType == Detectors.CollisionType.TRIGGER_ENTER || activeDetectorsList[i].collisionType == Detectors.CollisionType.ANY)
                {
                    if (!activeDetectorsList[i].isObjectIgnored(other.gameObject))
                    {
                        if (activeDetectorsList[i].collisionLevel == Detectors.CollisionLevel.ANY)
                        {
                            // Same tag-or-layer rule as in OnCollisionEnter, applied to the
                            // trigger collider's object.
                            if (other.gameObject.tag == activeDetectorsList[i].tagCollisionObject || ((1 << other.gameObject.layer) & activeDetectorsList[i].detectionLayer) != 0)
                            {
                                activeDetectorsList[i].collided(other.gameObject);
                            }
                        }
                        else if (activeDetectorsList[i].collisionLevel == Detectors.CollisionLevel.LAYER)
                        {
                            if (((1 << other.gameObject.layer) & activeDetectorsList[i].detectionLayer) != 0)
                            {
                                activeDetectorsList[i].collided(other.gameObject);
                            }
                        }
                        else if (activeDetectorsList[i].collisionLevel == Detectors.CollisionLevel.TAG)
                        {
                            if (other.gameObject.tag == activeDetectorsList[i].tagCollisionObject)
                            {
                                activeDetectorsList[i].collided(other.gameObject);
                            }
                        }
                    }

                }

            }
        }

        
    }

	void Start () {
	}

    /// <summary>
    /// Must run before useDetector, pauseDetector or reset, since those use the lists created here.
    /// </summary>
    public void setUp()
    {
        // Creating new lists drops any earlier entries, so calling setUp again forgets which
        // detectors were in use or paused.
        activeDetectorsList = new List<Detector>();
        pausedDetectorsList = new List<Detector>();

    }

    /// <summary>
    /// Activates the detector, clears its counter and registers it once. An unassigned type gives
    /// null, and reset() on null then throws.
    /// </summary>
    public void useDetector(Detectors.DetectorType detectorType)
    {
        Detector detector = getDetector(detectorType);
        setActiveDetector(detectorType, true);
        detector.reset();
        if (!activeDetectorsList.Contains(detector))
        {
            activeDetectorsList.Add(detector);
        }
    }

    /// <summary>
    /// Only detectors already in use can be paused. Pausing hides the detector's object, but it
    /// stays in activeDetectorsList.
    /// </summary>
    public void pauseDetector(Detectors.DetectorType detectorType, bool pause)
    {
        Detector detector = getDetector(detectorType);
        
        // A detector never passed to useDetector is left as it is, whatever pause says.
        if (activeDetectorsList.Contains(detector))
        {
            if (pause)
            {
                detector.gameObject.SetActive(false);
                // This check and the one on resume keep pausedDetectorsList free of duplicates, so
                // repeated pause or resume calls change nothing more.
                if(!pausedDetectorsList.Contains(detector))
                {
                    pausedDetectorsList.Add(detector);
                }
                
            }
            else
            {
                detector.gameObject.SetActive(true);
                if(pausedDetectorsList.Contains(detector))
                {
                    pausedDetectorsList.Remove(detector);
                }
            }
        }
    }

    public void pauseDetectors(bool pause)
    {
        // Goes over detectorsList, not the active list, and relies on pauseDetector to skip
        // detectors that are not in use.
        for(int i = 0; i < detectorsList.Length; i++)
        {
            pauseDetector(detectorsList[i].detectorType, pause);
        }
    }

    private void setActiveDetector(Detectors.DetectorType detectorType, bool active)
    {
        Detector detector = getDetector(detectorType);
        // gameObject is read on whatever getDetector returns, so an unassigned type throws here
        // after being logged.
        detector.gameObject.SetActive(active);
    }

    /// <summary>
    /// Returns the first detector of the given type, or null after logging the problem.
    /// </summary>
    private Detector getDetector(Detectors.DetectorType detectorType)
    {
        Detector detector = null;
        for (int i = 0; i < detectorsList.Length; i++)
        {
            if (detectorsList[i].detectorType == detectorType)
            {
                detector = detectorsList[i];
                break;
            }
        }

        if (detector == null)
        {
            // Logs the missing type and still returns null, so the caller decides what happens
            // next.
            log("NULL detector: " + detectorType.ToString() + ". Please set detector, and check all other detectors");
        }

        return detector;
    }

    /// <summary>
    /// Deactivates every detector's object, so each one must be re-enabled through useDetector
    /// before it detects again.
    /// </summary>
    public void reset()
    {
        // Cleared first, so contacts that arrive during the reset are no longer forwarded.
        isActive = false;
        activeDetectorsList.Clear();
        pausedDetectorsList.Clear();
        
        for(int i = 0; i < detectorsList.Length; i++)
        {
            // Every detector is reset, whether or not it was in use, before the next loop hides
            // its object.
            detectorsList[i].reset();
        }


        for (int i = 0; i < detectorsList.Length; i++)
        {
            // Goes through getDetector by type, so with duplicate types the first matching
            // detector is hidden again instead of the later one.
            setActiveDetector(detectorsList[i].detectorType, false);
        }
    }



    private void log(string info)
    {
        MasterDebug.log("DetectorAttachment: " + info);
    }
}
