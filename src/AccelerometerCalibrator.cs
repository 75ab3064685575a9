using UnityEngine;

/// <summary>
/// Tilt input for the flight controls on Android: the device's acceleration as read.
/// </summary>
public class AccelerometerCalibrator : MonoBehaviour {

	public static Vector3 CalliberatedInput {
		get { return Input.acceleration; }
	}
}
