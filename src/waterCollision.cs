/*
 * When a "drop"-tagged object first hits this object, spawns particle and splash effects and, four
 * seconds later, reports mission completion through the Pause component on the GUIMan-tagged
 * object.
 */
using UnityEngine;

public class waterCollision : MonoBehaviour {
	
	private bool once;
	
	public GameObject particles;
	public GameObject GUImanager;
	public GameObject  watersplash;
	
	
	void  Start (){
		watersplash = GameObject.FindGameObjectWithTag("WaterSplash");
		GUImanager=GameObject.FindGameObjectWithTag ("GUIMan");
	}
	
	void  Update (){
		
	}
	
	void  OnCollisionEnter ( Collision col  ){
		
		if(col.gameObject.tag == "drop"){
			
			print("droped into water");
			
			if(!once){
			
			Instantiate(particles, gameObject.transform.position, gameObject.transform.rotation);
			Instantiate(watersplash, gameObject.transform.position, gameObject.transform.rotation);
			
			Invoke("GameComplete",4.0f);
			
			}
			
			// Set after the check, so later drops neither respawn effects nor schedule
			// GameComplete again.
			once=true;
		}
	}
			
			void  GameComplete (){
				
				print("GameComplete");
				
				GUImanager.GetComponent<Pause>().Missioncomplete();
		}
	
}
