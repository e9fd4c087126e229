using UnityEngine;

/// <summary>
/// Spins its object about Y while enabled (quest boxes in view).
/// </summary>
public class RotateY : MonoBehaviour {

	public float speed = 90;

	void Update() {
		transform.Rotate(new Vector3(0, speed * Time.deltaTime, 0));
	}
}
