using UnityEngine;

/// <summary>
/// The heli camera: keeps behind and above its target, looking at it. helicam is true while this view
/// is active; policecam clears it when the police camera takes over.
/// </summary>
public class SmoothFollowBB : MonoBehaviour {

	public Transform target;
	public float distance = 20f;
	public float height = 6f;
	public static bool helicam;

	void OnEnable () {
		helicam = true;
	}

	void LateUpdate () {
		if (!target) {
			return;
		}
		transform.position = target.position - (target.forward * distance) + Vector3.up * height;
		transform.LookAt (target);
	}
}
