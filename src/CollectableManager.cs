/*
 * Spawns rows of collectable pickups ahead of the player on a random timer and despawns them once
 * they fall behind or are collected. Each update first removes at most one passed item and then
 * advances the spawn timer; a spawn needs at least one prefab and a player vehicle speed above 90.
 * activeItems records spawned items in creation order. setUpInitials must run before any update,
 * because it creates that list and captures the amount and time values that reset restores.
 */
using UnityEngine;
using System.Collections.Generic;

public class CollectableManager : GamePlayManager {

    public Transform player;
    public GameObject[] collectableObjects;
    private List<GameObject> activeItems;
    public GameObject[] creationLines;

    private float spawnInterval;
    private float timer;
    public int minAmount = 2;
    public int maxAmount = 6;
    private int minAmountOriginal;
    private int maxAmountOriginal;
    public float distanceToCreate = 200;
    public float distanceToDestroy = 100;
    public int rndChanceStart = 40;
    public float minTime = 2;
    public float maxTime = 6;
    private float minTimeOriginal;
    private float maxTimeOriginal;
    public int collectedItemCount;

    public void collectObject(GameObject collided)
    {
        destroyCollectableObject(collided);
    }

    protected override void updateManager()
    {
        updateCollectableObjectsDestruction();
        updateCollectableObjects();
    }

    private void updateCollectableObjects()
    {
        timer += Time.deltaTime;
        // The next interval is drawn from minTime to maxTime each time one elapses, even when the
        // speed check below blocks the spawn.
        if (timer >= spawnInterval)
        {
            spawnInterval = Random.Range(minTime, maxTime);
            timer = 0;
            if (collectableObjects.Length > 0 && Management.Instance.vehicleManager.playerVehicle.speed > 90)
            {
                createCollectableObject();

            }
        }
    }

    public void updateCollectableObjectsDestruction()
    {
        if (activeItems.Count > 0)
        {
            // Only the oldest entry is checked, so at most one item is removed per call, once the
            // player is more than distanceToDestroy ahead of it on x.
            if (player.position.x - activeItems[0].transform.position.x > distanceToDestroy)
            {
                destroyCollectableObject(activeItems[0]);

            }
        }
    }

    private void destroyCollectableObject(GameObject go)
    {
        if (activeItems.Count > 0 && go != null)
        {
            PM.deSpawn("CollectableObjects", go);
            activeItems.Remove(go);
        }
    }

    private void createCollectableObject()
    {
        Transform collectableObject = null;
        // Random.Range(0, 101) yields 0 to 100, so with rndChanceStart 40 a roll of 0 to 39 spawns
        // nothing and a roll of 40 to 100 spawns a row.
        if (Random.Range(0, 101) < rndChanceStart)
        {

        }
        else if (rndChanceStart < 101)
        {
            int rndAmount = Random.Range(minAmount, maxAmount);
            int rndLineIndex = Random.Range(0, creationLines.Length);
            Transform line = creationLines[rndLineIndex].transform;
            float offsetX = 0;
            for (int i = 0; i < rndAmount; i++)
            {
                collectableObject = PM.spawn("CollectableObjects", collectableObjects[Random.Range(0, collectableObjects.Length)]).transform;
                collectableObject.position = new Vector3(player.position.x + distanceToCreate + offsetX, line.position.y, line.position.z);
                offsetX += 7;
                activeItems.Add(collectableObject.gameObject);
            }
        }
    }

	public override void setUpInitials () {
		base.setUpInitials ();
        minAmountOriginal = minAmount;
        maxAmountOriginal = maxAmount;
        minTimeOriginal = minTime;
        maxTimeOriginal = maxTime;
        activeItems = new List<GameObject>();

	}

    public override void reset()
    {
        base.reset();
        minAmount = minAmountOriginal;
        maxAmount = maxAmountOriginal;
        minTime = minTimeOriginal;
        maxTime = maxTimeOriginal;

        PM.deSpawnAll("CollectableObjects");
        if (activeItems != null)
        {
            activeItems.Clear();
        }
        collectedItemCount = 0;
    }

    private void log(string info)
    {
        MasterDebug.log("CollectableManager " + info);
    }

}
