using UnityEngine;

/// <summary>
/// Radar in the top right corner of the screen, drawn while enabled: a blip for each target at its
/// ground offset from this object, range units reaching the radar's edge.
/// </summary>
public class RadarSystem : MonoBehaviour {

	public Texture radarTex;
	public Texture blipTex;
	public Transform[] targets;
	public float range = 200f;

	void OnGUI () {
		float size = Screen.height * 0.3f;
		float left = Screen.width * 0.99f - size;
		float top = Screen.height * 0.01f;
		float blip = size * 0.05f;
		GUI.DrawTexture (new Rect (left, top, size, size), radarTex);
		for (int i = 0; i < targets.Length; i++) {
			Vector3 offset = (targets [i].position - transform.position) / range * (size / 2);
			GUI.DrawTexture (new Rect (left + size / 2 + offset.x - blip / 2, top + size / 2 - offset.z - blip / 2, blip, blip), blipTex);
		}
	}
}
