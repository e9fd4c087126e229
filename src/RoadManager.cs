/*
 * Streams road segments along the x axis from the "RoadPool" pool. Every half second it checks the
 * player's position. It spawns a new segment at the current segment's creationPoint once the
 * player nears that segment's end, and adds fewer decorations when there is more traffic. It
 * despawns the oldest segment once the player is far past it. initilizaFirstRoad must run after
 * reset, or no new segments are created.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoadManager : GamePlayManager{
    
    public Transform player;

    public Road roadPrefab;
    public Road roadStartPrefab;
    
    public Transform firstCreationPoint;
    public Transform firstStartPoint;
    
    /// <summary>
    /// The newest segment; the next segment attaches at its creationPoint.
    /// </summary>
    private Road currentRoad;
    
    public int roadCounter = 0;

    public float distanceCreate;
    public float distanceDestroy;
    public float distanceBackEnd;

    /// <summary>
    /// Ordered from oldest to newest, so index 0 is always the next one to despawn.
    /// </summary>
    public List<Road> activeRoads;

    public void initilizaFirstRoad(){
        // Starts the chain from roadStartPrefab's anchors rather than from a pooled segment.
        currentRoad = roadStartPrefab;
        roadCounter++;
        log("New road added " + roadCounter);
    }

    protected override void updateManagerInterval(){
        updateRoads();
    }

    public void updateRoads(){
        if(currentRoad != null){
            // A new segment is spawned when the current segment's end is less than distanceCreate
            // ahead of the player on x.
            if(currentRoad.endPoint.position.x - player.position.x < distanceCreate){
                Road road = PM.spawn("RoadPool", roadPrefab.gameObject).GetComponent<Road>();
                road.transform.position = currentRoad.creationPoint.position;
                // The trafficManager's vehicle count sets how busy the roadside is. Below 4
                // vehicles the segment gets all three kinds of decoration, and from 5 up extras
                // are skipped.
                if(Management.Instance.trafficManager.vehicleCount < 4){
                    road.randomizeSign(Random.Range(2, 6));
                    road.randomizeStructure(Random.Range(2, 6));
                    road.randomizeExtra(Random.Range(2, 4));
                }else if(Management.Instance.trafficManager.vehicleCount < 5){
                    road.randomizeSign(Random.Range(1, 3));
                    road.randomizeStructure(Random.Range(2, 4));
                    road.randomizeExtra(Random.Range(1, 3));
                }else if(Management.Instance.trafficManager.vehicleCount < 6){
                    road.randomizeSign(Random.Range(1, 3));
                    road.randomizeStructure(Random.Range(2, 4));
                }else if(Management.Instance.trafficManager.vehicleCount < 7){
                    road.randomizeSign(Random.Range(1, 2));
                    road.randomizeStructure(Random.Range(2, 4));
                }else{
                    road.randomizeStructure(Random.Range(1, 1));
                }
                currentRoad = road;
                activeRoads.Add(currentRoad);
                roadCounter++;
                log("New road added " + roadCounter);
            }
        }
        if(activeRoads.Count > 0){
            // The oldest segment's decorations are hidden on every pass, even before that segment
            // is despawned.
            activeRoads[0].setActiveRandomAll(false);
            // The oldest segment is despawned once its end lies more than distanceDestroy behind
            // the player.
            if(player.position.x - activeRoads[0].endPoint.position.x > distanceDestroy){
                PM.deSpawn("RoadPool", activeRoads[0].gameObject);
                activeRoads.Remove(activeRoads[0]);
            }
        }
    }

    public override void setUpInitials(){
        base.setUpInitials();
        activeRoads = new List<Road>();
    }

    protected override void setUpBeforeRun(){
        base.setUpBeforeRun();
        // Roads are updated on the interval tick, twice a second, rather than every frame.
        intervalTime = 0.5f;
    }
    
    public override void reset(){
        base.reset();
        currentRoad = null;
        roadCounter = 0;
        // Despawns every pooled segment at once, so activeRoads can simply be cleared afterwards.
        PM.deSpawnAll("RoadPool");
        activeRoads.Clear();
    }
    
    private void log(string info){
    }
}
