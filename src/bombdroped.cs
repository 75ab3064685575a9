/*
 * Once the helicopter is reached, shows a drop button. Pressing it makes Update spawn dropbomb
 * once at bombposition. If the timer runs out while in the helicopter, it spawns the destroyed
 * object, calls Pause.GameOver and removes itself.
 */
using UnityEngine;

public class bombdroped : MonoBehaviour {

	public GUISkin skin;


	public GameObject dropbomb;
	public GameObject bombposition;
	public bool oncedroped;

	public bool ispicked;
	public bool isinHeli;
	public bool isdrop;
	public GameObject Destroyed;
public GameObject Gunship;
public GameObject Guimanager;
	public static bool dropcamera;
	// Use this for initialization
	void Start () {
		dropcamera = false;
		oncedroped = false;
		backtoHeli.reached = false;
		isinHeli = false;
		isdrop = false;
	}
	
	// Update is called once per frame
	void Update () {
		ispicked = bombpicked.ispicked;
		isinHeli = backtoHeli.reached;

		// oncedroped makes the spawn happen only once, even though isdrop stays true.
		if (isinHeli && isdrop && oncedroped == false) {
						Instantiate (dropbomb, bombposition.transform.position, bombposition.transform.rotation);
			oncedroped = true;
		}

		if (isinHeli == true && TimerClass.timeT <= 0) {
			Instantiate (Destroyed, this.gameObject.transform.position, this.gameObject.transform.rotation);
			Guimanager.GetComponent<Pause>().GameOver();
			Destroy (gameObject);
		}
	
	}

	void OnGUI(){


		if (isinHeli == true && BombPlace.policemove == false && isdrop == false && Pause.p == false) {


			// Both sides use Screen.height, so the button is square.
			if (GUI.Button (new Rect (Screen.width * 0.8f, Screen.height * 0.55f, Screen.height * 0.225f, Screen.height * 0.225f), string.Empty, skin.customStyles [2])) {
				isdrop = true;
			}

			// dropcamera only follows isdrop while the button branch runs.
			dropcamera = isdrop;

		}

	}
}
