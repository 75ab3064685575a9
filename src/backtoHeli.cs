/*
 * Once Dest is 2, measures squad[0]'s distance to the helipad. Under 24 units it hides the whole
 * squad, disables policecam and BombPlace once, and sets the static reached flag.
 */
using UnityEngine;

public class backtoHeli : MonoBehaviour {
	public GameObject mainCam;
		//Squad Policeman Array
		public GameObject Helipad;
		public GameObject[] squad;
		public float distance;
	public GameObject Gunship;
	public static bool reached;
	private int back;
	public static bool notreached;
	

	// Use this for initialization
	void Start () {
		// Starting at 50 keeps the check below false until a real measurement is taken.
		distance = 50;
		reached = false;
		PlayerPrefs.SetInt ("Dest",1);
		notreached = true;
	}
	
	// Update is called once per frame
	void Update () {
	back = PlayerPrefs.GetInt("Dest");
	if(back == 2){
			distance = Vector3.Distance (squad[0].transform.position, Helipad.transform.position);
		}
		if (distance < 24) {

			for(int i = 0; i < squad.Length; i++){
				squad [i].SetActive (false);
			}
			//Change cameras

			if(notreached){
				mainCam.GetComponent<policecam>().enabled = false;
				Gunship.GetComponent<BombPlace>().enabled = false;
				notreached = false;
			}

			reached = true;


		}
	}
}
