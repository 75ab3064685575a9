using UnityEngine;

/// <summary>
/// While terrainHitDestroy is set (HeliControlsScript sets it at 15 or more units per second), a hit
/// on terrain deals the craft's remaining health as damage.
/// </summary>
public class FlightOnHit : MonoBehaviour {

	public bool terrainHitDestroy;

	void OnCollisionEnter (Collision col) {
		if (terrainHitDestroy && col.gameObject.tag == "Terrain") {
			DamageManager damage = GetComponent<DamageManager> ();
			damage.ApplyDamage (damage.health, col.gameObject);
		}
	}
}
