using UnityEngine;

public class RotateCar : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
				// Fixed step per frame, so speed depends on frame rate: 0.1 degree per
				// frame, roughly 6 degrees per second at 60 fps.
				transform.Rotate (0.0f,0.1f, 0.0f);
	}
}
