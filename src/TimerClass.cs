using UnityEngine;

/// <summary>
/// The bomb's countdown: timeT holds the seconds left. It stops once the mission is complete, and on
/// reaching 0 stores "Death" 1, which PoliceDeath reads.
/// </summary>
public class TimerClass : MonoBehaviour {

	public float startTime = 120f;
	public static float timeT;

	// Use this for initialization
	void Start () {
		timeT = startTime;
		PlayerPrefs.SetInt ("Death", 0);
	}

	// Update is called once per frame
	void Update () {
		if (Pause.MissionComplete || timeT <= 0) {
			return;
		}
		timeT -= Time.deltaTime;
		if (timeT <= 0) {
			timeT = 0;
			PlayerPrefs.SetInt ("Death", 1);
		}
	}
}
