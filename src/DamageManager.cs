using UnityEngine;

/// <summary>
/// The craft's health; once it reaches 0 the mission fails through the Pause on the GUIMan object.
/// </summary>
public class DamageManager : MonoBehaviour {

	public int health = 1000;
	private bool dead;

	public void ApplyDamage (int damage, GameObject attacker) {
		health -= damage;
		if (health <= 0 && !dead) {
			dead = true;
			GameObject.FindGameObjectWithTag ("GUIMan").GetComponent<Pause> ().GameOver ();
		}
	}
}
