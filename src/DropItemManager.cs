/*
 * Throws physics items toward the player from pivots kept ahead of and above it, with more pivots
 * active as difficulty rises. Each frame the manager and followObject move to distanceFollow ahead
 * of the player and distanceFromGround above it, and the drop timer advances; each interval tick
 * despawns items the player has passed. At each drop time, every active pivot spawns one item if
 * the player vehicle is faster than 50, and the speed-based launch settings chosen then also
 * change distanceFromGround for later frames. The run starts with one pivot, and each level adds
 * one more while inactive pivots remain.
 */
using UnityEngine;
using System.Collections.Generic;

public class DropItemManager : GamePlayManager, IDifficultableManager {

    public const float DIFFICULTY_INCREASE_TIME = 30f;
    public const int MAX_DIFFICULTY_LEVEL = 10;

    public Transform player;
    public Transform followObject;
    public Transform[] pivots;
    public GameObject[] dropItemList;
    private List<GameObject> activeDroppedItems;

    public float dropTime;
    public float timer;
    public float minTime = 1;
    public float maxTime = 5;

    private float minTimeOriginal;
    private float maxTimeOriginal;

    public int minPower = 2000;
    public int maxPower = 10000;

    public float distanceDestroy = 1;
    public float distanceFollow = 50;
    private float distanceFromGround = 20;

    public int droppedItemCount;

    public int diffucultyLevel = 1;


    protected override void updateManager()
    {
        updateFollow();
        updateTimers();
    }

    protected override void updateManagerInterval()
    {
        updateDropItemDestruction();
    }

    private void updateFollow()
    {
        transform.position = new Vector3(player.position.x + distanceFollow, player.position.y + distanceFromGround, player.position.z);
        followObject.position = new Vector3(player.position.x + distanceFollow, player.position.y + distanceFromGround, player.position.z);
    }

    private void updateTimers()
    {
        timer += Time.deltaTime;
        // calculateDropTime resets the timer and picks the next interval before the speed check,
        // so a drop blocked by low speed is skipped rather than retried.
        if (timer >= dropTime)
        {
            calculateDropTime();
            if (dropItemList.Length > 0 && Management.Instance.vehicleManager.playerVehicle.speed > 50)
            {
                for (int i = 0; i < pivots.Length; i++)
                {
                    if (pivots[i].gameObject.activeInHierarchy)
                    {
                        createDropItem(pivots[i]);
                    }
                }
            }
        }
    }

    public void calculateDropTime()
    {
        dropTime = Random.Range(minTime, maxTime);
        timer = 0;
    }

    public void updateDropItemDestruction()
    {
        if (activeDroppedItems.Count > 0)
        {
            // Only the oldest item is checked, so at most one passed item is removed per tick.
            if (player.position.x - activeDroppedItems[0].transform.position.x > distanceDestroy)
            {
                PM.deSpawn("DropItemPool", activeDroppedItems[0]);
                activeDroppedItems.Remove(activeDroppedItems[0]);
            }
        }

        // Above 50 tracked items, all of them are despawned at once and the list is emptied.
        if(activeDroppedItems.Count > 50)
        {
            for(int i = 0; i < activeDroppedItems.Count; i++)
            {
                PM.deSpawn("DropItemPool", activeDroppedItems[i]);
            }
            activeDroppedItems.Clear();
        }
    }

    public void createDropItem(Transform pivot)
    {
        Transform item = PM.spawn("DropItemPool", dropItemList[Random.Range(0, dropItemList.Length)]).transform;
        item.position = pivot.position;
        item.rotation = Quaternion.Euler(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360));
        // Velocity is cleared so the item starts from rest before the launch forces below.
        if (item.rigidbody != null)
        {
           item.rigidbody.velocity = Vector3.zero;
           item.rigidbody.angularVelocity = Vector3.zero;

           

           // Integer Random.Range gives a yaw of -30 to 29 degrees, which turns the -pivot.right
           // launch direction.
           pivot.rotation = Quaternion.Euler(pivot.rotation.eulerAngles.x, Random.Range(-30, 30), pivot.rotation.eulerAngles.z);

           float vehicleSpeed = Management.Instance.vehicleManager.playerVehicle.speed;

           // Speed bands set the launch power and drop height; for example, speed 150 gives
           // minPower 75, maxPower 300 and distanceFromGround 14. These assignments overwrite the
           // inspector values of minPower and maxPower.
           if (vehicleSpeed < 100)
           {
               minPower = (int)(vehicleSpeed * 2.0f);
               maxPower = (int)(vehicleSpeed * 4.0f);
               distanceFromGround = 20;
           }
           else if (vehicleSpeed < 200)
           {
               minPower = (int)(vehicleSpeed * 0.5f);
               maxPower = (int)(vehicleSpeed * 2.0f);
               distanceFromGround = 14;
           }
           else if (vehicleSpeed < 300)
           {
               minPower = (int)(vehicleSpeed * 0.01f);
               maxPower = (int)(vehicleSpeed * 0.05f);
               distanceFromGround = 9;
           }
           else
           {
               minPower = (int)(vehicleSpeed * 0.00001f);
               maxPower = (int)(vehicleSpeed * 0.00002f);
               distanceFromGround = 5;
           }
           // Multiplying by mass makes the acceleration this force produces independent of the
           // item's mass.
           item.rigidbody.AddForce((-pivot.right) * Random.Range(minPower, maxPower) * item.rigidbody.mass);
           item.rigidbody.AddTorque(new Vector3(40.0f, 40.0f, 40.0f) * Random.Range(minPower, maxPower) * item.rigidbody.mass);
        }

        Crashable crashable = item.GetComponent<Crashable>();
        if (crashable != null)
        {
            // Clearing isCrashed lets the crash and near-miss detectors react to a reused item
            // again.
            crashable.isCrashed = false;
        }


        activeDroppedItems.Add(item.gameObject);
        droppedItemCount++;
        log("Created drop item: " + item.name );

    }

    public void setActiveFollowObject(bool active)
    {
        followObject.gameObject.SetActive(active);
    }




    public int getMaximumDifficultyLevel()
    {
        return MAX_DIFFICULTY_LEVEL;
    }

    public float getDiffucultyIncreaseTime()
    {
        return DIFFICULTY_INCREASE_TIME;
    }

    public int getDifficultyLevel()
    {
        return diffucultyLevel;
    }

    public void setDifficultyLevel(int level)
    {
        diffucultyLevel = level;
    }

    public void increaseDifficulty()
    {
        // Only the first inactive pivot is activated; once all pivots are active, a level increase
        // changes nothing here.
        for (int i = 0; i < pivots.Length; i++)
        {
            if (!pivots[i].gameObject.activeInHierarchy)
            {
                pivots[i].gameObject.SetActive(true);
                break;
            }
        }
    }

	// Use this for initialization
    public override void setUpInitials()
    {
        base.setUpInitials();
        activeDroppedItems = new List<GameObject>();

        dropTime = Random.Range(minTime, maxTime);
        minTimeOriginal = minTime;
        maxTimeOriginal = maxTime;

        for (int i = 0; i < pivots.Length; i++)
        {
            pivots[i].gameObject.SetActive(false);
        }
        setActiveFollowObject(false);
    }

    protected override void setUpBeforeRun()
    {
        base.setUpBeforeRun();
        // Pivot 0 is activated at run start to match difficulty level 1, so pivots must not be
        // empty. intervalTime, inherited from GamePlayManager, is set to 0.5.
        pivots[0].gameObject.SetActive(true);
        intervalTime = 0.5f;
    }

    public override void reset()
    {
        base.reset();
        
        timer = 0;

        minTime = minTimeOriginal;
        maxTime = maxTimeOriginal;

        PM.deSpawnAll("DropItemPool");

        // Reset turns all pivots and the follow object off again, so the next setUpBeforeRun
        // starts from one pivot.
        for (int i = 0; i < pivots.Length; i++)
        {
            pivots[i].gameObject.SetActive(false);
        }
        droppedItemCount = 0;
        activeDroppedItems.Clear();

        setActiveFollowObject(false);
    }

    private void log(string info)
    {
        MasterDebug.log("DroptItemManager " + info);
    }
}
