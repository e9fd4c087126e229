/*
 * One traffic lane holds its pooled vehicles in the order they were spawned, from rear at index 0
 * to front at the end. It spawns new vehicles ahead of the front vehicle and despawns ones too far
 * behind or too far ahead of the player. It keeps a shared speed that it pushes to all its
 * vehicles. setUp must run before the lane's GameObject is enabled, because Update reads the list
 * that setUp creates.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrafficLane : MonoBehaviour {
    
    /// <summary>
    /// Update pulls the lane speed back up to this floor whenever something sets it lower.
    /// </summary>
    public const float MIN_LANE_SPEED = 20;
    
    public float laneSpeed;
    public float laneSpeedOriginal;
    
    public int vehicleCount;
    
    public List<TrafficVehicle> trafficVehicles;

    public void setUp(){
        laneSpeedOriginal = laneSpeed;
        trafficVehicles = new List<TrafficVehicle>();
    }

    /// <summary>
    /// vehicleCount is refreshed here once per frame, so TrafficManager's totals may lag by a
    /// frame.
    /// </summary>
    void Update(){
        vehicleCount = trafficVehicles.Count;
        if(laneSpeed < MIN_LANE_SPEED){
            laneSpeed = MIN_LANE_SPEED;
        }
    }

    public void addVehicle(TrafficVehicle trafficVehicle, Transform player){
        if(getFrontVehicle() != null){
            float distance = 0;
            bool canSpawn = false;
            // Spawning depends on where the front vehicle is compared with the player. If it is
            // less than 30 ahead, the new vehicle goes 100 to 150 beyond it. If it is 30 to 70
            // ahead, the gap is 25 to 65. If it is farther ahead, nothing spawns. For example,
            // with the front vehicle at 150 and the player at 100, the second case applies.
            if(getFrontVehicle().transform.position.x - 30 < player.position.x){
                canSpawn = true;
                distance = Random.Range(100f,150f);
            }else if(getFrontVehicle().transform.position.x - 70 < player.position.x){
                canSpawn = true;
                distance = Random.Range(25f,65f);
            }
            if(canSpawn){
                TrafficVehicle tv = PM.spawn("TrafficVechiclePool", trafficVehicle.gameObject).GetComponent<TrafficVehicle>();
                tv.reset();
                tv.isVehicleActive = true;
                tv.speed = laneSpeed;
                tv.transform.position = transform.position;
                tv.transform.position = new Vector3(getFrontVehicle().transform.position.x + distance, transform.position.y, transform.position.z);
                // A rotation of 90° about y turns the vehicle to face along +x, the direction the
                // road runs.
                tv.transform.rotation = Quaternion.Euler(0,90,0);
                trafficVehicles.Add(tv);
            }
        }else{
            // An empty lane always accepts a vehicle, placed 150 ahead of the player.
            TrafficVehicle tv = PM.spawn("TrafficVechiclePool", trafficVehicle.gameObject).GetComponent<TrafficVehicle>();
            tv.reset();
            tv.isVehicleActive = true;
            tv.speed = laneSpeed;
            tv.transform.position = transform.position;
            tv.transform.position = new Vector3(player.position.x + 150, transform.position.y, transform.position.z);
            tv.transform.rotation = Quaternion.Euler(0,90,0);
            trafficVehicles.Add(tv);
        }
    }

    public void tryToRemoveVehicle(Transform player){
        // Iterating backwards means removing an entry does not shift the vehicles still to be
        // checked. A vehicle is removed when it is more than 18 behind the player or more than 300
        // ahead.
        for(int i = trafficVehicles.Count-1; i >= 0; i--){
            if(player.position.x - 18 > trafficVehicles[i].transform.position.x){
                PM.deSpawn("TrafficVechiclePool", trafficVehicles[i].gameObject);
                trafficVehicles.Remove(trafficVehicles[i]);
            }else if(trafficVehicles[i].transform.position.x > player.position.x + 300){
                PM.deSpawn("TrafficVechiclePool", trafficVehicles[i].gameObject);
                trafficVehicles.Remove(trafficVehicles[i]);
            }
        }
    }

    public void removeRearVehice(){
        if(trafficVehicles.Count > 0){
            trafficVehicles.RemoveAt(0);
        }
    }
    
    public TrafficVehicle getRearVehicle(){
        if(trafficVehicles.Count > 0){
            return trafficVehicles[0];
        }
        return null;
    }
    
    public TrafficVehicle getFrontVehicle(){
        if(trafficVehicles.Count > 0){
            return trafficVehicles[trafficVehicles.Count-1];
        }
        return null;
    }

    public void setLaneSpeed(float speed){
        // The new speed is also pushed to every vehicle already in the lane, so they all keep
        // moving together.
        laneSpeed = speed;
        for(int i = 0; i < trafficVehicles.Count; i++){
            trafficVehicles[i].speed = speed;
        }
    }

    public void reset(){
        laneSpeed = laneSpeedOriginal;
        // Only the list is cleared here; TrafficManager.reset returns the pooled objects first.
        trafficVehicles.Clear();
        vehicleCount = 0;
    }
}
