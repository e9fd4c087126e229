using UnityEngine;

/// <summary>
/// A play manager that reads the player's driving input (VehicleInput, the steering wheel, tilt).
/// </summary>
public class InputGamePlayManager : GamePlayManager {
}
