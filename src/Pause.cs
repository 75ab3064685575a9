/*
 * Runs the in-level overlay: a pause button and pause menu, mission-complete and game-over panels,
 * a loading screen, and two briefing panels. The first briefing shows at the start of a level, the
 * second once backtoHeli.reached becomes true. Static flags such as p, Gameover, MissionComplete
 * and interval are shared with other scripts and keep their values across scene loads, so Start
 * resets them on every load. Pausing freezes play through Time.timeScale and AudioListener.pause
 * and turns off the player's radar, while the end-of-mission methods disable the gunship's
 * controls, radar and camera follow. Update turns the flags raised in OnGUI into PlayerPrefs
 * entries and toggles pause on Escape.
 */
using UnityEngine;
using System;

public class Pause : MonoBehaviour {

	public  Texture Leveldiag;
	public Texture BG;
	public GUIStyle style;
	public GameObject gunship;
	public GUISkin gameplayskin;
	/// <summary>
	/// p is true while a modal panel is up (pause, game over or mission complete). OnGUI draws the
	/// backdrop textures whenever it is set, and Escape reads it to choose between pause and
	/// unpause.
	/// </summary>
	public static bool p ;
	public static bool Gameover;
	public static bool MissionComplete;
	public GameObject TopBar;
	public GameObject PauseMenu;
	public GameObject GameOverDialog;
	public GameObject MissionCompdialog;
	public GameObject Background;
	public AudioClip click;
	public static bool time;
	public Texture restartTex;
	public static bool isPaused;
	/// <summary>
	/// isstoped opens the pause menu. The mission-complete panel also sets it, but the pause menu
	/// stays hidden there because it also requires missioncomplete to be false.
	/// </summary>
	bool isstoped;
	public bool missionfailed;
	/// <summary>
	/// Once set, loading fails every panel condition and the pause-button condition and draws the
	/// full-screen loading texture until the new scene replaces this object.
	/// </summary>
	public bool loading;
	public bool missioncomplete;
	public bool start;
	public bool seelocation;
	public GameObject maincam;
	public static bool interval;
	/// <summary>
	/// st marks the opening briefing as dismissed and intr the second briefing, so each shows at
	/// most once per scene.
	/// </summary>
	public bool st;
	public bool intr;
	bool pauseAD;
	bool MainMenuAD;
	bool GameCompleteAD;
	bool GameOverAD;
	/// <summary>
	/// The three request flags are raised in OnGUI and consumed in Update. Adcalled is reset only
	/// in Start, so at most one of "Pause", "LevelClear" or "GameOver" is written per scene load.
	/// </summary>
	bool Adcalled;
	

	// Use this for initialization

	void Awake () {


	}
	void Start () {

		interval = false;
		st=false;
		intr = false;
		pauseAD = false;
		MainMenuAD = false;
		GameCompleteAD = false;
		GameOverAD = false;
		Adcalled = false;
		missioncomplete = false;
		missionfailed = false;
		isstoped = false;
		// Every static is reset here; otherwise a pause or game-over left over from the previous
		// scene would carry into this one.
		isPaused = false;
		start = true;
		seelocation = true;
		p = false;
		Gameover = false;
		MissionComplete = false;
		time = false;		
	}
	// Update is called once per frame
	void Update () {
		if(pauseAD && !Adcalled){
			PlayerPrefs.SetInt("Pause",1);
			pauseAD = false;
			Adcalled = true;
		}
		if(GameCompleteAD && !Adcalled){
			PlayerPrefs.SetInt("LevelClear",1);
			GameCompleteAD = false;
			Adcalled = true;
		}
		if(GameOverAD && !Adcalled){
			PlayerPrefs.SetInt("GameOver",1);
			GameCompleteAD = false;
			Adcalled = true;
		}

		// Escape toggles on p. During game over or mission complete, p is already true, so Escape
		// calls unpause, whose main block is skipped; it only clears isstoped and re-enables
		// components.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if(p)
			{
				unpause();
				isPaused = false;
			}
			else if(!p)
			{
				pause ();
				isPaused = true;
			}

		}
	
	}

	/// <summary>
	/// isstoped is set even in an end state, while the freeze itself runs only when neither end
	/// state is active. The click plays when the "sound" preference is 1 or missing.
	/// </summary>
	public void pause(){
		gunship.GetComponent<RadarSystem>().enabled = true  ;


		if(SmoothFollowBB.helicam==true)
			maincam.GetComponent<SmoothFollowBB>().enabled = false;



		isstoped = true;
		if(PlayerPrefs.GetInt("sound",1) ==1)
			AudioSource.PlayClipAtPoint(click, new Vector3(0,0,0));
		if (!Gameover && !MissionComplete) {
			Time.timeScale = 0;	
			p = true;
			// Needs an object tagged Player that carries a RadarSystem; if there is no such
			// object, FindGameObjectWithTag returns null and this line throws.
			GameObject.FindGameObjectWithTag ("Player").GetComponent<RadarSystem> ().enabled = false;
			AudioListener.pause = true;
			print("paused");
			TopBar.SetActive(false);	
		}
	}
	
	/// <summary>
	/// Mirror of pause: time scale back to 1, audio resumed and p cleared, again only outside the
	/// end states.
	/// </summary>
	public void unpause(){
		isstoped = false;
		gunship.GetComponent<RadarSystem>().enabled = true  ;

		if(SmoothFollowBB.helicam==true)
			maincam.GetComponent<SmoothFollowBB>().enabled = true;

		if (!Gameover && !MissionComplete) {
			Time.timeScale =1;			 
			GameObject.FindGameObjectWithTag ("Player").GetComponent<RadarSystem> ().enabled = true;
			AudioListener.pause = false;
			p = false;

			print("Unpaused");
		}
	}

	public void Resume(){
		  	
		if(PlayerPrefs.GetInt("sound",1) ==1)
			AudioSource.PlayClipAtPoint(click, new Vector3(0,0,0));

		unpause();
	}

	public void Menu(){
		

		if(PlayerPrefs.GetInt("sound",1) ==1)
			AudioSource.PlayClipAtPoint(click, new Vector3(0,0,0));

		// timeScale is global, so unpause runs before the load; otherwise a paused game would
		// start the next scene frozen.
		unpause();
		// Loads the menu by scene name, whereas the OnGUI menu buttons load index 1.
		Application.LoadLevel("mainmenu");
	}
	
	public void Restart()	{
		if(PlayerPrefs.GetInt("sound",1) ==1)
			AudioSource.PlayClipAtPoint(click, new Vector3(0,0,0));
		unpause();
		Application.LoadLevel(Application.loadedLevel);
	}
	
	/// <summary>
	/// Steps through three named scenes in order. From any other scene, including the fourth, it
	/// does nothing.
	/// </summary>
	public void next(){
		if (Application.loadedLevelName == "gunshipbattlescene1") {
			
			Application.LoadLevel("gunshipbattlescene2");
		} else if (Application.loadedLevelName == "gunshipbattlescene2") {
			Application.LoadLevel("gunshipbattlescene3");
		} else if (Application.loadedLevelName == "gunshipbattlescene3") {
			Application.LoadLevel("gunshipbattlescene4");

		}
	}

	public void GameOver(){
		// The guard makes repeat calls do nothing until Start clears the static flag on the next
		// load.
		if(!Gameover){
			TopBar.SetActive(false);
			Gameover = true;
			p=true;
			gunship.GetComponent<HeliControlsScript>().enabled = false;
			maincam.GetComponent<SmoothFollowBB>().enabled = false;
			gunship.GetComponent<RadarSystem>().enabled  = false;
			missionfailed = true;
			time = false;
		}
	}
		
	public void Missioncomplete(){
		gunship.GetComponent<HeliControlsScript>().enabled = false;
		maincam.GetComponent<SmoothFollowBB>().enabled = false;
		gunship.GetComponent<RadarSystem>().enabled = false;
		TopBar.SetActive (false);		
		MissionComplete = true;
		time = false;
		missioncomplete = true;
		// Stores the next scene index, so completing scene 3 saves 4.
		PlayerPrefs.SetInt ("LevelClear1",Application.loadedLevel +1);
		p = true;
	}
	/// <summary>
	/// IMGUI calls this several times per frame, so each panel is redrawn from flags on every call.
	/// Font sizes track the width: on a 1920-wide screen, style gets 57.6, which Convert.ToInt32
	/// rounds to 58, and labels get 38.
	/// </summary>
	void OnGUI(){
		GUI.skin = gameplayskin;
		style.fontSize = System.Convert.ToInt32(Screen.width * 0.030f);

		gameplayskin.label.fontSize = System.Convert.ToInt32(Screen.width * 0.02f);
		// The pause button shows only during normal play; any panel, briefing or loading hides it.
		// Both sides use screen height, so it is square.
		if(!isstoped && !missioncomplete && !missionfailed && !loading && !start && !interval){
			if(GUI.Button(new Rect(Screen.width * 0.01f,Screen.height * 0.01f, Screen.height * 0.15f, Screen.height * 0.15f),string.Empty,gameplayskin.customStyles[0])){
				pause();
			}
		}
		if (p) {
			GUI.DrawTexture (new Rect (Screen.width * 0.1f, 0 , Screen.width * 0.8f, Screen.height * 0.9f), BG);
			GUI.DrawTexture(new Rect(Screen.width * 0.2f,Screen.height * 0.12f,Screen.width*0.6f,Screen.height*0.7f),Leveldiag);
		}
		// The mission-complete panel offers replay, next level and main menu (scene 1).
		// GameCompleteAD is raised on every draw, but Update acts on it once.
		if(missioncomplete && !loading)
		{
			GameCompleteAD = true;
			isstoped = true;
			GUI.Label(new Rect(0.35f * Screen.width, 0.2f * Screen.height, 0.3f * Screen.width, 0.08f * Screen.height),string.Empty,gameplayskin.customStyles[12]);
			if(GUI.Button(new Rect(0.25f * Screen.width, 0.4f * Screen.height, 0.15f * Screen.width, 0.1f * Screen.height),string.Empty,gameplayskin.customStyles[5]))
			{
				Application.LoadLevel(Application.loadedLevel);
				missioncomplete = false;
			}
			// && short-circuits, so at scene index 8 the next button is not drawn at all; that
			// slot instead opens a store page.
			if(Application.loadedLevel != 8 && GUI.Button(new Rect(0.43f * Screen.width, 0.4f * Screen.height, 0.15f * Screen.width, 0.1f * Screen.height),string.Empty,gameplayskin.customStyles[6]))
			{
				Application.LoadLevel(Application.loadedLevel + 1);
				missioncomplete = false;
				loading = true;
			}
			if(GUI.Button(new Rect(0.61f * Screen.width, 0.4f * Screen.height, 0.15f * Screen.width, 0.1f * Screen.height),string.Empty,gameplayskin.customStyles[4]))
			{
				Application.LoadLevel(1);
				missioncomplete = false;
				loading = true;
			}			
			if(Application.loadedLevel == 8 && GUI.Button(new Rect(0.43f * Screen.width, 0.4f * Screen.height, 0.15f * Screen.width, 0.1f * Screen.height),string.Empty,gameplayskin.customStyles[7]))
			{
				Application.OpenURL("https://store.example/apps/developer?id=0");
			}
		}

		// The game-over panel offers retry and main menu. It appears only while isstoped is false.
		if(missionfailed && !isstoped && !missioncomplete && !loading){
			GameOverAD = true;
			GUI.Label(new Rect(0.45f * Screen.width, 0.2f * Screen.height, 0.1f * Screen.width, 0.06f * Screen.height),string.Empty,gameplayskin.customStyles[11]);
			if(GUI.Button(new Rect(0.3f * Screen.width, 0.5f * Screen.height, 0.15f * Screen.width, 0.1f * Screen.height),string.Empty,gameplayskin.customStyles[5]))
			{
				Application.LoadLevel(Application.loadedLevel);
				missionfailed = false;
				print (Application.loadedLevel);
			}
			print("failed");
			if(GUI.Button(new Rect(0.55f * Screen.width, Screen.height*0.5f, 0.15f * Screen.width, 0.1f * Screen.height),string.Empty,gameplayskin.customStyles[4]))
			{
				Application.LoadLevel(1);
				missionfailed = false;
				loading = true;
			}
		}

		if(isstoped && !missionfailed  && !missioncomplete && ! loading)
		{
			pauseAD = true;

			GUI.Label(new Rect(0.45f * Screen.width, 0.2f * Screen.height, 0.1f * Screen.width, 0.06f * Screen.height),string.Empty,gameplayskin.customStyles[10]);
			if(GUI.Button(new Rect(0.25f * Screen.width, 0.4f * Screen.height, 0.15f * Screen.width, 0.1f * Screen.height),string.Empty,gameplayskin.customStyles[3]))
			{
				unpause();
				isstoped = false;
			}
			if(GUI.Button(new Rect(0.43f * Screen.width, 0.4f * Screen.height, 0.15f * Screen.width, 0.1f * Screen.height),string.Empty,gameplayskin.customStyles[5]))
			{
				// These buttons restore time and audio directly instead of calling unpause, so p
				// stays set until Start resets it in the loaded scene.
				AudioListener.pause = false;
				Time.timeScale = 1;
				Application.LoadLevel(Application.loadedLevel);
				isstoped = false;
			}
			if(GUI.Button(new Rect(0.61f * Screen.width, 0.4f * Screen.height, 0.15f * Screen.width, 0.1f * Screen.height),string.Empty,gameplayskin.customStyles[4]))
			{
				AudioListener.pause = false;
				Time.timeScale = 1;
				Application.LoadLevel(1);
				isstoped = false;
				loading = true;
			}
		}
		if(loading){
			style.fontSize = System.Convert.ToInt32(Screen.width * 0.030f);
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),restartTex);
			GUI.Label(new Rect(0.3f * Screen.width, 0.5f * Screen.height, 0.5f * Screen.width, 0.3f * Screen.height),"Loading.......",style);
		}

		// The opening briefing freezes control by disabling components rather than time, and sets
		// interval so the pause button stays hidden. The first input seen by Input.anyKey
		// dismisses it, and st keeps it from coming back.
		if(start && !backtoHeli.reached && !st)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.1f, 0, Screen.width * 0.8f, Screen.height * 0.9f), BG);
			GUI.DrawTexture(new Rect(Screen.width * 0.2f,Screen.height * 0.3f,Screen.width*0.6f,Screen.height*0.4f),Leveldiag);
			interval = true;
			gunship.GetComponent<HeliControlsScript>().enabled = false;
			maincam.GetComponent<SmoothFollowBB>().enabled = false;
			gunship.GetComponent<RadarSystem>().enabled = false;
		
			GUI.Label(new Rect(Screen.width * 0.3f,Screen.height * 0.4f,Screen.width*0.5f,Screen.height*0.3f), "Fly to the bomb location, Land the troops there.",gameplayskin.label);			
			GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.58f, Screen.width * 0.015f, Screen.height * 0.02f), string.Empty, gameplayskin.customStyles[8]);
			GUI.Label(new Rect(Screen.width * 0.4f,Screen.height * 0.56f,Screen.width*0.5f,Screen.height*0.3f), "Bomb Location.",gameplayskin.label);

			if(Input.anyKey){
				interval = false;
			    st = true;
				start = false;
				gunship.GetComponent<HeliControlsScript>().enabled = true;
				gunship.GetComponent<RadarSystem>().enabled = true;
				maincam.GetComponent<SmoothFollowBB>().enabled = true;
			}
		}
		// The second briefing needs the first one dismissed (start false). When dismissed it also
		// clears BombPlace.policemove and seelocation and hands control back.
		if(backtoHeli.reached && !start && !intr){
			interval = true;
			GUI.DrawTexture(new Rect(Screen.width * 0.1f, 0, Screen.width * 0.8f, Screen.height * 0.9f), BG);
			GUI.DrawTexture(new Rect(Screen.width * 0.2f,Screen.height * 0.3f,Screen.width*0.6f,Screen.height*0.4f),Leveldiag);
			maincam.GetComponent<SmoothFollowBB>().enabled = false;
			gunship.GetComponent<RadarSystem>().enabled = false;
			GUI.Label(new Rect(Screen.width * 0.25f,Screen.height * 0.4f,Screen.width*0.5f,Screen.height*0.3f), "Dispose the bomb outside of the city, in see water.",gameplayskin.label);			
			GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.58f, Screen.width * 0.015f, Screen.height * 0.02f), string.Empty, gameplayskin.customStyles[9]);
			GUI.Label(new Rect(Screen.width * 0.4f,Screen.height * 0.56f,Screen.width*0.5f,Screen.height*0.3f), "See Location.",gameplayskin.label);			
			if(Input.anyKey){
				interval = false;
				intr = true;
				BombPlace.policemove = false;
				gunship.GetComponent<HeliControlsScript>().enabled = true;
				gunship.GetComponent<RadarSystem>().enabled = true;
				seelocation = false;
				maincam.GetComponent<SmoothFollowBB>().enabled = true;
				gunship.GetComponent<RadarSystem>().enabled = true;
			}
		}
	}
}
