/*
 * Keeps a chase camera behind and above the target, easing distance, height and a pitch offset
 * toward one of three presets that the C key cycles through. Update picks the preset and eases the
 * values, then LateUpdate places the camera after the target has moved.
 */
using UnityEngine;

public class policecam : MonoBehaviour {
	
	private Rect camRect;
	private Rect camRectP;
	private Rect camRectN;
	public Texture2D camButtonT;
	public float distance=15f;
	public float height =1f;
	float dist;
	float ht;
	float angle;
	float lerpDist;
	float lerpHeight;
	float lerpAngle;
	int camPos;
	public Transform target;
	public static  bool iscam;
	
	void  Awake (){
	}
	
	void  Start (){
	iscam=true;
	SmoothFollowBB.helicam=false;
	camRectN= new Rect(Screen.width*0.8f,Screen.height*0.1f,Screen.width*0.1f,Screen.width*0.1f);
	camRectP= new Rect(Screen.width*0.7875f,Screen.height*0.0875f,Screen.width*0.125f,Screen.width*0.125f);
	camRect=camRectN;
	 // These only seed the eased values, because the first Update replaces the goals with preset 0
	 // (height 1, distance 6, angle 5).
	 dist=distance;
	 ht=height;
	 camPos=0;
	 angle=6;
	 lerpDist=dist;
	 lerpHeight=ht;
	 lerpAngle=angle;
	}
	
	void LateUpdate (){
		if (!target) {
			// Removes the camera object itself once the followed target no longer exists.
			Destroy (gameObject);
			return;
		}
		transform.position = target.position - (target.forward * lerpDist) + Vector3.up * lerpHeight;
		transform.LookAt(target);
		// Reduces the looked-at pitch by lerpAngle degrees and forces the yaw to match the
		// target's.
		transform.localEulerAngles =new Vector3(transform.localEulerAngles.x - lerpAngle, target.localEulerAngles.y, transform.localEulerAngles.z);
	}
	
	void Update (){
		if(Input.GetKeyDown(KeyCode.C)){
			camPos++;
		}
		if(camPos>=3){camPos=0;}
		if(camPos==0){ht=1f;dist=6;angle=5;}
		if(camPos==1){ht=4;dist=10;angle=0;}
		if(camPos==2){ht=10;dist=0.50f;angle=0;}
		// Each frame closes deltaTime*2 of the remaining gap, about 3% at 60 fps, so preset
		// changes settle gradually.
		lerpDist=Mathf.Lerp(lerpDist,dist,Time.deltaTime*2);
		lerpHeight=Mathf.Lerp(lerpHeight,ht,Time.deltaTime*2);
		lerpAngle=Mathf.Lerp(lerpAngle,angle,Time.deltaTime*2);
	}
	
	void OnGUI (){
	}
}
