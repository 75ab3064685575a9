/*
 * Moves a character down a rope, walks it to the bomb, back to the rope's foot and up to the
 * helicopter. Each frame Update checks the phase flags in order: downD, then Up, then onGround
 * with TowardsBomb, then onGround with TowardsHeli. backToHeli is the delayed hand-off between the
 * two walking phases. PlayerPrefs "Dest" is set to 1 on start and to 2 on return to the rope,
 * which bombpicked and backtoHeli read. If the character is within 15 units of the bomb when
 * TimerClass.timeT reaches zero, it spawns a ragdoll and blast, shows the death camera and
 * destroys itself.
 */
using UnityEngine;

public class RopeClimb : MonoBehaviour {

	public GameObject ragdol,Blast;
	public Transform down;
	private float distance;
	public bool Up;
	public bool downD;
	public Transform UP1;
	public bool onGround,TowardsBomb,TowardsHeli;
	public Transform bomb;
	public GameObject Gunship;
	public GameObject mainCam;
	public GameObject Bomb;
	public GameObject deathcam;
	private float bombdist;

	private bool isdead;

	// Use this for initialization
	void Start () {
		isdead = false;
		deathcam.SetActive (false);
		downD = true;
		Up = false;
				onGround = false;
				TowardsBomb = false;
				TowardsHeli = false;
		// Dest 1 marks the outbound trip; bombpicked only swaps the bomb models once this becomes
		// 2.
		PlayerPrefs.SetInt ("Dest", 1);
		Gunship.GetComponent<BombPlace> ().enabled = false;
		backtoHeli.reached = false;
		GetComponent <AudioSource>().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Recomputed every frame so the blast check works whatever phase is active.
		bombdist = Vector3.Distance (this.gameObject.transform.position,bomb.position);
		if (bombdist < 15 && TimerClass.timeT <= 0 && isdead == false) {
			Instantiate (ragdol, this.gameObject.transform.position, this.gameObject.transform.rotation);
			Instantiate (Blast, bomb.transform.position, bomb.transform.rotation);
			deathcam.SetActive (true);
			Destroy (gameObject);
			isdead = true;
		}

				//Go to bomb-Code

				if (downD == true) {
			distance = Vector3.Distance (this.gameObject.transform.position, down.position);
						transform.position = Vector3.MoveTowards (transform.position, down.position, 5 * Time.deltaTime);
						Up = false;
						
						// The descent speed is 5 units per second; MoveTowards lands exactly on
						// the target once it is within one step, so distance reaches 0 and the
						// walk toward the bomb begins.
						if (distance < 0.01) {
								GetComponent<Animator> ().enabled = false;
			
								onGround = true;
								TowardsBomb = true;
								downD = false;
						} else {
								GetComponent<Animator> ().enabled = true;
				
						}
				}

				//Climb back to heli -Code -
				if (Up == true) {
						//Climb the rope -Script-

						distance = Vector3.Distance (this.gameObject.transform.position, UP1.position);

						downD = false;
						transform.position = Vector3.MoveTowards (transform.position, UP1.position, 4 * Time.deltaTime);
		downD = false;
		GetComponent <AudioSource>().enabled = false;

						// The distance is taken before this frame's move, so the hand-off happens
						// while still 12 units short of UP1. It restores helicopter control and
						// the follow camera, hides this character and sets backtoHeli.reached,
						// which bombdroped uses to allow the drop.
						if (distance < 12) {
								GetComponent<Animator> ().enabled = false;

								Gunship.GetComponent<HeliControlsScript> ().enabled = true;
								mainCam.GetComponent<policecam> ().enabled = false;

								mainCam.GetComponent<SmoothFollowBB> ().enabled = true;
								this.gameObject.SetActive (false);
			backtoHeli.reached = true;

						} else {
								GetComponent<Animator> ().enabled = true;
						}

			 

				}

	
	
		//Walk towards Position -Script-
		if (onGround == true && TowardsBomb == true) {
						
						transform.LookAt (bomb.transform);
						distance = Vector3.Distance (this.gameObject.transform.position, bomb.position);
						transform.position = Vector3.MoveTowards (transform.position, bomb.position, 2 * Time.deltaTime);
						
		this.gameObject.animation.Play ("Run");
						// Within half a unit of the bomb the crouch animation plays, and
						// backToHeli is scheduled 1.5 seconds later to start the walk back.
						if (distance < 0.5f) {
				this.gameObject.animation.Play ("idleCrouch with single fire");
						Invoke("backToHeli", 1.5f);
						}
				}

				//Walk Backto heli Back -Script-
				if (onGround == true && TowardsHeli == true) {
						
						transform.LookAt (down.transform);
						distance = Vector3.Distance (this.gameObject.transform.position, down.position);
						transform.position = Vector3.MoveTowards (transform.position, down.position, 2 * Time.deltaTime);
		this.gameObject.animation.Play ("Run");
						// Only an exact arrival counts. MoveTowards returns the target itself on
						// the final step, so this is reached. Setting Dest to 2 then starts the
						// climb and tells bombpicked and backtoHeli that the team is returning.
						if (distance <= 0) {
								Up = true;
								onGround = false;
								TowardsHeli = false;
			PlayerPrefs.SetInt("Dest",2);
						}
				}
	}

	/// <summary>
	/// Turns on the audio, switches the walk target from the bomb to the rope and hides the Bomb
	/// object.
	/// </summary>
	void backToHeli(){
		this.GetComponent<AudioSource>().enabled = true;
		TowardsBomb = false;
		TowardsHeli = true;
		Bomb.SetActive (false);
	}
}
