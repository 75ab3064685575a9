/*
 * Polls the saved Death preference each frame; at 1 it spawns a ragdoll here and a blast at Bomb,
 * enables the death camera and destroys itself, with isdead preventing repeats.
 */
using UnityEngine;

public class PoliceDeath : MonoBehaviour {
	public GameObject ragdol;
	public GameObject deathcam;
	public GameObject Blast;
	public GameObject Bomb;
	public bool isdead;
	// Use this for initialization
	void Start () {
		deathcam.SetActive (false);
		isdead = false;
	}

	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetInt ("Death") == 1 && !isdead) {
			Instantiate (ragdol,gameObject.transform.position,gameObject.transform.rotation);
			Instantiate (Blast,Bomb.transform.position,Bomb.transform.rotation);
			deathcam.SetActive (true);
			Destroy (gameObject);
			isdead = true;
		}
	}
}
