/*
 * Turns the device accelerometer's x axis into a steering value on each physics step while the
 * manager is active, and zeroes values too small to count.
 */
using UnityEngine;

public class TiltInput: InputGamePlayManager
{
	//*********************** VARIABLES ***********************
	public float WheelSteerValue;
	public float WheelSteerValuePrevious;
	private float WheelSteerStableRange = 0.013f; //input.acceleration.x	
	
	public Vector3 tilt = Vector3.zero;
	public float speed = 10;

	//*********************** monobehaviour ***********************

 	void FixedUpdate() {  
 		if (isActive) {
 			// Get the actual Accelerometer positions
	        tilt.x = Input.acceleration.x;
	        tilt.y = Input.acceleration.y;
	        tilt.z = Input.acceleration.z;
	        // Example: tilt.x 0.5 with smoothDeltaTime 0.02 and speed 10 gives 0.1, which is kept;
	        // tilt.x 0.05 gives 0.01, which is below 0.013 and becomes 0.
	        WheelSteerValue = tilt.x * Time.smoothDeltaTime * speed ;
	        // Avoid passing on tiny angles
	        if (isDirectionStable()) {
	            WheelSteerValue = 0; 
	        }            
	    }
    }

    
    //*********************** INSTANCE METHODS ***********************

    public bool isDirectionChanged() {
        return true;
    }

    public bool isSuddenDirectionChange() {
        return true;
    }
    
    public bool isSmoothDirectionChange() {
        return true;
    }
    
    public bool isDirectionStable() {
        // The test is strictly less-than, so exactly 0.013 counts as a real turn.
        if (Mathf.Abs(WheelSteerValue) < WheelSteerStableRange) {
            return true;
        }
        return false;
    }
}
