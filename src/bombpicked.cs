/*
 * When Dest becomes 2, hides the ground bomb models and shows the carried one, setting the static
 * ispicked flag that bombdroped reads.
 */
using UnityEngine;

public class bombpicked : MonoBehaviour {

	public GameObject[] onGround;
	public GameObject picked;
	public static bool ispicked;
	public int ifpicked;
	public bool once;
	private int pick;

	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt ("Dest",1);
		for(int i = 0; i < onGround.Length;i++){
			onGround[i].SetActive(true);
		}

		picked.SetActive (false);
		ispicked = false;
		once = false;
		pick = 3;
	}
	
	// Update is called once per frame
	void Update () {
		ifpicked = PlayerPrefs.GetInt ("Dest");
		// once and pick together make the swap run a single time. The swap needs onGround to have
		// at least two elements.
		if (ifpicked == 2 && pick == 3 && once == false) {
				onGround [0].SetActive (false);
				onGround [1].SetActive (false);
				picked.SetActive (true);
				ispicked = true;
			once = true;
			pick = 5;
		}
	
	}

	void OnCollisionEnter (Collision col){

		if(col.gameObject.tag == "Bomb"){
		}
	}
}
