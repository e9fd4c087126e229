/*
 * Moves a traffic car straight along its local forward axis each frame, and spins one side's
 * wheels only when the car is near the player. The proximity and side checks run at most once
 * every 0.25 game-time units and cache their results in two flags that every frame reads. reset
 * parks the car and rerolls its optional extra parts; setRandomColor tints its material from
 * VehicleColors.
 */
using System;
using UnityEngine;

public class TrafficVehicle : MonoBehaviour
{
	//*********************** VARIABLES ***********************
	public VehicleColors.ColorChoice colorChoice;
	public int vehicleID;

	public Material material;
	public float speed;

	public GameObject[] extraParts;

	public Transform wheelLF;
	public Transform wheelLB;
	public Transform wheelRF;
	public Transform wheelRB;

	private Vector3 wheelRotate = new Vector3( -1, 0, 0);

	public bool isVehicleActive = true;
	public bool isWheelRotationActive;
	public bool isWheelRotationLeftActive;
	/// <summary>
	/// For Performance
	/// </summary>
	public float previousGameTime;

	//*********************** monobehaviour ***********************

	void Update() {
		if (isVehicleActive) {
			updateVehicleMovement();
		}
	}

	//*********************** private instance methods ***********************

	private void updateVehicleMovement() {
		transform.Translate(Vector3.forward * speed * Time.deltaTime);
				
		// Within 30 units of the player point the wheels spin; a car whose z is lower than the
		// player's turns its left wheels, otherwise its right ones.
		if (Management.Instance.timeManager.gameTime > previousGameTime + 0.25f) {
			previousGameTime = Management.Instance.timeManager.gameTime;
			if (Vector3.Distance(transform.position, Management.Instance.vehicleManager.playerVehicle.playerPoint.position) < 30) {
				isWheelRotationActive = true;
			}else {
				isWheelRotationActive = false;
			}
			if (transform.position.z < Management.Instance.vehicleManager.playerVehicle.playerPoint.position.z) {
				isWheelRotationLeftActive = true;
			}else {
				isWheelRotationLeftActive = false;
			}
		}
		

		if (isWheelRotationActive) {
			if (isWheelRotationLeftActive) {
				// At speed 10 and 0.02 s per frame, each wheel turns 8 degrees about local -X.
				wheelLB.Rotate(wheelRotate * Time.deltaTime * speed * 40);
				wheelLF.Rotate(wheelRotate * Time.deltaTime * speed * 40);			
			}else {
				wheelRF.Rotate(wheelRotate * Time.deltaTime * speed * 40);
				wheelRB.Rotate(wheelRotate * Time.deltaTime * speed * 40);
			}
		}

	} 
		
	//*********************** instance methods ***********************

	public void setRandomColor() {
		if (material != null) {
			material.color = VehicleColors.getRandomColor(colorChoice);
		}
	}

	public void reset() {
		isVehicleActive = false;
		speed = 0;
		setExtraPart();
	}

	private void setExtraPart() {
		for (var i = 0; i < extraParts.Length; i++) {
			extraParts[i].SetActive(false);	
		} 
		// Range(0, 100) returns 0 to 99, so 25 of every 100 draws show one random part; with no
		// parts, nothing is shown.
		if (UnityEngine.Random.Range(0, 100) < 25 && extraParts.Length > 0) {
			extraParts[UnityEngine.Random.Range(0, extraParts.Length)].SetActive(true);	
		} 	
	}
}
