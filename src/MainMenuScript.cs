/*
 * Drives a two-screen main menu built with IMGUI. The play flag chooses between a title screen,
 * with play, more-apps and sound-toggle buttons, and a level grid. In the grid, each level button
 * appears only when its PlayerPrefs unlock key holds "TRUE". Start sizes fonts to the screen
 * width, grants gun unlocks implied by level unlocks, hides the gun objects and restores the saved
 * sound setting. OnGUI then redraws and handles clicks on every GUI event. Picking a level stores
 * its objective text under "MissionObjective" and loads a scene at a fixed offset from the menu's
 * own index.
 */
using UnityEngine;

public class MainMenuScript: MonoBehaviour {

	
	/// <summary>
	/// Every element must be assigned in the inspector, because Start calls SetActive on each one
	/// and a null entry would throw.
	/// </summary>
	public GameObject[] guns;
	public Texture2D screenBG;
	public GUIStyle  playButton;
	public GUIStyle levelButton;
	public GUIStyle levelLocked;
	public GUIStyle arrowButton;
	public GUIStyle soundStyle;
	public GUIStyle bigLock;
	public GUIStyle textStyle;
	public GUIStyle arrowButton2;
	public AudioClip clickFX;
	public AudioClip backFX;
	/// <summary>
	/// play shows the level grid. Once gunSelect is true, OnGUI skips the background and both
	/// screens, so nothing more is drawn while the chosen scene loads.
	/// </summary>
	bool play;
    bool gunSelect;
	bool sound;
	int gunIndex;
	/// <summary>
	/// loadLevel holds the scene offset of the chosen level and is written just before each
	/// LoadLevel call that reads it.
	/// </summary>
	int loadLevel;
		
	
	
	// Use this for initialization
	void Start () {	
		play = false;
        gunSelect = false;
		gunIndex = 0;
		loadLevel = 1;
		// Font sizes are thousandths of the screen width, using integer division. On a
		// 1280-pixel-wide screen playButton gets 1280*60/1000 = 76 (the .8 is dropped) and bigLock
		// gets 256. They are set once here and not updated if the screen size changes.
		playButton.fontSize = (Screen.width * 60) / 1000;
		soundStyle.fontSize = (Screen.width * 45) / 1000;
		levelButton.fontSize = (Screen.width * 75) / 1000;
		levelLocked.fontSize = (Screen.width * 75) / 1000;
		textStyle.fontSize = (Screen.width * 75) / 1000;
		bigLock.fontSize = (Screen.width * 200)/1000;

		// A gun is unlocked only when its matching level is unlocked and the gun key has never
		// been written. GetString returns an empty string for a missing key, so any existing value
		// is left as it is.
		if(PlayerPrefs.GetString("UnlockedLevel4") == "TRUE" && PlayerPrefs.GetString("UnlockedGun1") == string.Empty)
			PlayerPrefs.SetString("UnlockedGun1","TRUE");
		if(PlayerPrefs.GetString("UnlockedLevel8") == "TRUE" && PlayerPrefs.GetString("UnlockedGun2") == string.Empty)
			PlayerPrefs.SetString("UnlockedGun2","TRUE");
		// Gun 0 gets its unlock on first run with no further condition.
		if(PlayerPrefs.GetString("UnlockedGun0") == string.Empty)
			PlayerPrefs.SetString("UnlockedGun0","TRUE");


		for(int i = 0; i < guns.Length; i++){
			guns[i].SetActive(false);
		}

		// Any stored value other than "FALSE", including a missing key, starts with sound on at
		// full volume.
		if(PlayerPrefs.GetString("Sound") == "FALSE"){
			sound = false;
			AudioListener.volume = 0;
		}
		else{
			sound = true;
			AudioListener.volume = 1;
		}
	}
	
	void Update(){


	}
	
	void OnGUI () {
        // The full-screen background is skipped once a level has been picked.
        if (!gunSelect)
        {
        
            //Draw Screen BG
        	GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),screenBG);
        
        }
		// Title screen, shown while neither play nor gunSelect is set; Escape quits only from
		// here, not from the level grid.
		if(!play && !gunSelect){
            //Quit button
            if (Input.GetKeyDown(KeyCode.Escape)) {
				Application.Quit();
			}
            
            //Play button
            if(GUI.Button(new Rect(Screen.width * 0.1f,Screen.height * 0.65f,Screen.width * 0.4f,Screen.height * 0.1f),"PLAY",playButton)){
				play = true;
				// audio is the shortcut to this object's AudioSource, which must exist for the
				// click sounds to play.
				audio.PlayOneShot(clickFX);
			}

			//More Apps button
			if(GUI.Button(new Rect(Screen.width * 0.5f,Screen.height * 0.65f,Screen.width * 0.4f,Screen.height * 0.1f),"MORE APPS",playButton)){
				audio.PlayOneShot(clickFX);
				Application.OpenURL("https://store.example/apps/dev?id=0");
			}

			//Sound button
			if(sound){
				// Both sides of the sound toggle use screen width, keeping it nearly square at any
				// aspect ratio.
				if(GUI.Button(new Rect(Screen.width * 0.025f,Screen.height * 0.9f,Screen.width * 0.05f,Screen.width * 0.055f),"2",soundStyle)){
					audio.PlayOneShot(clickFX);
					AudioListener.volume = 0;
					sound = false;
					// Volume, flag and saved preference change together, so the next Start
					// restores the same state that the toggle left.
					PlayerPrefs.SetString("Sound","FALSE");
				}
			}
			else{
				if(GUI.Button(new Rect(Screen.width * 0.025f,Screen.height * 0.9f,Screen.width * 0.05f,Screen.width * 0.055f),"0",soundStyle)){
					sound = true;
					PlayerPrefs.SetString("Sound","TRUE");
					audio.PlayOneShot(clickFX);
					AudioListener.volume = 1;
				}
			}
		}
		else if(play){
			//Level 1
			if(GUI.Button(new Rect(Screen.width * 0.2f,Screen.height * 0.3f,Screen.width * 0.1f,Screen.width * 0.1f),"1",levelButton)){
                PlayerPrefs.SetString("MissionObjective","HUNT DOWN THE NORDIC DEER");
				gunIndex = 0;
				audio.PlayOneShot(clickFX);
                gunSelect = true;
                play = false;
                loadLevel = 1;
                // Offsets are relative to the menu's index, and the levels use odd offsets 1, 3, 5
                // … 15. With the menu at index 0, level 1 loads scene 1 and level 4 loads scene 7.
                Application.LoadLevel(Application.loadedLevel + loadLevel);
                
            }
            
			//Level 2
			if(PlayerPrefs.GetString("UnlockedLevel2") == "TRUE"){
				if(GUI.Button(new Rect(Screen.width * 0.325f,Screen.height * 0.3f,Screen.width * 0.1f,Screen.width * 0.1f),"2",levelButton)){
					PlayerPrefs.SetString("MissionObjective","HUNT DOWN THE RARE BROWN DEER");
					gunIndex = 0;
					audio.PlayOneShot(clickFX);
                    gunSelect = true;
                    play = false;
                    loadLevel = 3;
                    Application.LoadLevel(Application.loadedLevel + loadLevel);
                }
			}else{
				GUI.Label(new Rect(Screen.width * 0.325f,Screen.height * 0.3f,Screen.width * 0.1f,Screen.width * 0.1f),"n",levelLocked);
			}
			
			//Level 3
			if(PlayerPrefs.GetString("UnlockedLevel3") == "TRUE"){
				if(GUI.Button(new Rect(Screen.width * 0.45f,Screen.height * 0.3f,Screen.width * 0.1f,Screen.width * 0.1f),"3",levelButton)){
					PlayerPrefs.SetString("MissionObjective","HUNT DOWN THE BLACK BUCK");
					gunIndex = 0;
					audio.PlayOneShot(clickFX);
                    gunSelect = true;
                    play = false;
                    loadLevel = 5;
                    Application.LoadLevel(Application.loadedLevel + loadLevel);
                }
			}else{
				GUI.Label(new Rect(Screen.width * 0.45f,Screen.height * 0.3f,Screen.width * 0.1f,Screen.width * 0.1f),"n",levelLocked);
			}
			
			//Level 4
			if(PlayerPrefs.GetString("UnlockedLevel4") == "TRUE"){
				if(GUI.Button(new Rect(Screen.width * 0.575f,Screen.height * 0.3f,Screen.width * 0.1f,Screen.width * 0.1f),"4",levelButton)){
					PlayerPrefs.SetString("MissionObjective","HUNT DOWN A DEER WITH A TORSO SHOT");
					gunIndex = 0;
					audio.PlayOneShot(clickFX);
                    gunSelect = true;
                    play = false;
                    loadLevel = 7;
                    Application.LoadLevel(Application.loadedLevel + loadLevel);
                }
			}else{
				GUI.Label(new Rect(Screen.width * 0.575f,Screen.height * 0.3f,Screen.width * 0.1f,Screen.width * 0.1f),"n",levelLocked);
			}
			
			//Level 5
			if(PlayerPrefs.GetString("UnlockedLevel5") == "TRUE"){
				if(GUI.Button(new Rect(Screen.width * 0.7f,Screen.height * 0.3f,Screen.width * 0.1f,Screen.width * 0.1f),"5",levelButton)){
					PlayerPrefs.SetString("MissionObjective","HUNT DOWN 10 DEER WITHIN 90 SECONDS");
					gunIndex = 0;
					audio.PlayOneShot(clickFX);
                    gunSelect = true;
                    play = false;
                    loadLevel = 9;
                    Application.LoadLevel(Application.loadedLevel + loadLevel);
                }
			}else{
				GUI.Label(new Rect(Screen.width * 0.7f,Screen.height * 0.3f,Screen.width * 0.1f,Screen.width * 0.1f),"n",levelLocked);
			}
			
			//Level 6
			if(PlayerPrefs.GetString("UnlockedLevel6") == "TRUE"){
				// Levels 6 to 8 form a second row at 50% of the height. They reuse the first row's
				// x positions 0.2, 0.325 and 0.45, which are 0.125 of the width apart.
				if(GUI.Button(new Rect(Screen.width * 0.2f,Screen.height * 0.5f,Screen.width * 0.1f,Screen.width * 0.1f),"6",levelButton)){
					PlayerPrefs.SetString("MissionObjective","HUNT DOWN ANY TWO NORDIC DEER");
					gunIndex = 0;
					audio.PlayOneShot(clickFX);
                    gunSelect = true;
                    play = false;
                    loadLevel = 11;
                    Application.LoadLevel(Application.loadedLevel + loadLevel);
                }
			}else{
				GUI.Label(new Rect(Screen.width * 0.2f,Screen.height * 0.5f,Screen.width * 0.1f,Screen.width * 0.1f),"n",levelLocked);
			}
			
			//Level 7
			if(PlayerPrefs.GetString("UnlockedLevel7") == "TRUE"){
				if(GUI.Button(new Rect(Screen.width * 0.325f,Screen.height * 0.5f,Screen.width * 0.1f,Screen.width * 0.1f),"7",levelButton)){
					PlayerPrefs.SetString("MissionObjective","HUNT DOWN THE TWO BLACK BUCKS");
					gunIndex = 0;
					audio.PlayOneShot(clickFX);
                    gunSelect = true;
                    play = false;
                    loadLevel = 13;
                    Application.LoadLevel(Application.loadedLevel + loadLevel);
                }
			}else{
				GUI.Label(new Rect(Screen.width * 0.325f,Screen.height * 0.5f,Screen.width * 0.1f,Screen.width * 0.1f),"n",levelLocked);
			}
			
			//Level 8
			if(PlayerPrefs.GetString("UnlockedLevel8") == "TRUE"){
				if(GUI.Button(new Rect(Screen.width * 0.45f,Screen.height * 0.5f,Screen.width * 0.1f,Screen.width * 0.1f),"8",levelButton)){
					PlayerPrefs.SetString("MissionObjective","HUNT DOWN TWO NORDIC DEER WITH TORSO SHOTS");
					gunIndex = 0;
					audio.PlayOneShot(clickFX);
                    gunSelect = true;
                    play = false;
                    loadLevel = 15;
                    Application.LoadLevel(Application.loadedLevel + loadLevel);
                }
			}
			else{
				GUI.Label(new Rect(Screen.width * 0.45f,Screen.height * 0.5f,Screen.width * 0.1f,Screen.width * 0.1f),"n",levelLocked);
			}


			// The back button starts 5% off the left edge. Going back only clears play and writes
			// no preference.
			if(GUI.Button(new Rect(-Screen.width * 0.05f,Screen.height * 0.7f,Screen.width * 0.4f,Screen.height * 0.1f),"BACK",playButton)){
				play = false;
				audio.PlayOneShot(backFX);
			}
		}
	}
}
