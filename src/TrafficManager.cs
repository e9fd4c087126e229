/*
 * Spawns and removes traffic across several lanes. Timers advance every frame. On each half-second
 * interval tick, the manager may create a vehicle after a random delay, asks every lane to drop
 * vehicles far from the player, and recounts vehicles. Creating a vehicle can also nudge the
 * chosen lane's speed. increaseDifficulty shortens the longest possible spawn delay and slows one
 * random lane. reset restores the starting values and despawns everything.
 */
using UnityEngine;

public class TrafficManager : GamePlayManager, IDifficultableManager {

    public const float DIFFICULTY_INCREASE_TIME = 3;
    public const int MAX_DIFFICULTY_LEVEL = 10;
    
    public Transform player;
    public TrafficLane[] trafficLanes;
    public TrafficVehicle[] trafficVehicles;

    private float minSpeed = 20;
    private float maxSpeed = 50;
    private float minTime = 0;
    private float maxTime = 5;
    private float createTime = 3;
    public float timerCreate;
    public float timerGeneral;
    public int vehicleCount;
    public int maxVehicleOnTraffic = 11;
    public int diffucultyLevel = 1;
    
    /// <summary>
    /// Timers grow every frame, while spawning is only checked on the slower interval tick.
    /// </summary>
    protected override void updateManager(){
        timerCreate += Time.deltaTime;
        timerGeneral += Time.deltaTime;
    }
    
    protected override void updateManagerInterval(){
        updateTrafficVehiclesCreation();
        updateTrafficVehiclesDestruction();
        updateInfo();
    }

    private void updateTrafficVehiclesCreation(){
        // After each spawn, the next delay is a random float between minTime and maxTime. As
        // increaseDifficulty lowers maxTime, vehicles spawn more often.
        if(timerCreate > createTime){
            createTrafficVehicle();
            createTime = Random.Range(minTime, maxTime);
            timerCreate = 0;
        }
    }
    
    private void createTrafficVehicle(){
        // vehicleCount comes from updateInfo on the previous interval, so the cap of 11 may be
        // briefly exceeded.
        if(vehicleCount < maxVehicleOnTraffic){
            // The chosen entry from trafficVehicles is the template passed on to the lane to be
            // spawned, not a live vehicle.
            TrafficVehicle trafficVehicle = trafficVehicles[Random.Range(0, trafficVehicles.Length)];
            manageLane(trafficLanes[Random.Range(0, trafficLanes.Length)], trafficVehicle);
            changeVehicleColorIfPossible(trafficVehicle);
        }
    }
    
    private void updateTrafficVehiclesDestruction(){
        for(int i = 0; i < trafficLanes.Length; i++){
            trafficLanes[i].tryToRemoveVehicle(player);
        }
    }
    
    private void updateInfo(){
        int count = 0;
        for(int i = 0; i < trafficLanes.Length; i++){
            count += trafficLanes[i].vehicleCount;
        }
        vehicleCount = count;
    }

    private void manageLane(TrafficLane lane, TrafficVehicle vehicle){
        lane.addVehicle(vehicle, player);
        // Half the time the lane speed is left alone. For example, a lane at 40 that draws under
        // 25 would reach 55, which is not under 50, so it stays at 40.
        int rand = Random.Range(0, 100);
        if (rand < 50){
            float speed = lane.laneSpeed;
            // With 25% chance speed rises by 15, applied only while the result stays under 50.
            if (rand < 25){
                speed += 15;
                if(speed < maxSpeed){
                    lane.setLaneSpeed(speed);
                }
            }
            else{
                // With 25% chance speed drops by 5, applied only while the result stays above 20.
                speed -= 5;
                if (speed > minSpeed){
                    lane.setLaneSpeed(speed);
                }
            }
        }
    }

    public int getMaximumDifficultyLevel(){
        return MAX_DIFFICULTY_LEVEL;
    }
    
    public float getDiffucultyIncreaseTime(){
        return DIFFICULTY_INCREASE_TIME;
    }

    public int getDifficultyLevel(){
        return diffucultyLevel;
    }
    
    public void setDifficultyLevel(int level){
        diffucultyLevel = level;
    }
    
    public void increaseDifficulty(){
        // maxTime goes 5, 4, 3, 2, 1, 0, and at 0 or below it is set to 0.5, where it then stays.
        maxTime--;
        if(maxTime <= 0){
            maxTime = 0.5f;
        }
        TrafficLane lane = trafficLanes[Random.Range(0, trafficLanes.Length)];
        // Cuts the chosen lane's speed by 20%, for example from 40 to 32; TrafficLane then holds
        // it at 20 or above.
        lane.setLaneSpeed(lane.laneSpeed - (lane.laneSpeed * 20) / 100);
    }

    private void resetTrafficVehicleColors(){
        for(int i = 0; i < trafficVehicles.Length; i++){
            trafficVehicles[i].setRandomColor();
        }
    }
    
    /// <summary>
    /// Counts live vehicles in every lane that share this template's vehicleID, and recolors the
    /// template only when none exist.
    /// </summary>
    private void changeVehicleColorIfPossible(TrafficVehicle vehicle){
        int sameCount = 0;
        for(int i = 0; i < trafficLanes.Length; i++){
            for(int j = 0; j < trafficLanes[i].trafficVehicles.Count; j++){
                if(trafficLanes[i].trafficVehicles[j].vehicleID == vehicle.vehicleID){
                    sameCount++;
                }
            }
        }
        if(sameCount == 0){
            vehicle.setRandomColor();
        }
    }
    
    public override void setUpInitials(){
        base.setUpInitials();
        // Vehicle colors are set up before any lane is prepared.
        VehicleColors.setUpColors();
        for(int i = 0; i<trafficLanes.Length; i++){
            trafficLanes[i].setUp();
            // Lanes stay disabled until setUpBeforeRun so their Update does not run before a run
            // begins.
            trafficLanes[i].gameObject.SetActive(false);
        }
    }
    
    protected override void setUpBeforeRun() {
        base.setUpBeforeRun();
        for(int i = 0; i<trafficLanes.Length; i++){
            trafficLanes[i].gameObject.SetActive(true);
        }
        intervalTime = 0.5f;
    }

    public override void reset(){
        base.reset();
        resetTrafficVehicleColors();
        minTime = 0;
        minSpeed = 20;
        maxSpeed = 50;
        maxTime = 5;
        createTime = 3;
        timerCreate = 0;
        timerGeneral = 0;
        vehicleCount = 0;
        // Every pooled vehicle is despawned before the lanes clear their lists, so no object is
        // left without an owner.
        PM.deSpawnAll("TrafficVechiclePool");
        for(int i = 0; i < trafficLanes.Length; i++){
            trafficLanes[i].reset();
            trafficLanes[i].gameObject.SetActive(false);
        }
    }
    
    private void log(string info){
        MasterDebug.log("TrafficManager " + info);
    }
}
