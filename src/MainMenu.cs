/*
 * Immediate-mode main menu whose screens are chosen by the boolean flags exit, helpScreen,
 * Settings, isplay, loading and RateUS. Start resets the Sound and Music prefs and may raise the
 * rate prompt. Update turns the AudioSource on or off from the Music pref every frame. OnGUI draws
 * the main page only when every flag is false, and otherwise draws each panel whose flag is set.
 * The Sound pref decides whether clicks play, LevelClear1 unlocks levels, and every rectangle is a
 * fraction of the screen size.
 */
using UnityEngine;
 
public class MainMenu : MonoBehaviour {


	/// <summary>
	/// BG2 is always drawn first as the full-screen base, with the other textures layered over it.
	/// </summary>
	public Texture BG,ExitBG,HelpScreenT,SettingsBG,BG2;
	public GUISkin skin ;
	/// <summary>
	/// More than one flag can be true at once. Each true flag draws its panel in the order OnGUI
	/// checks them, so later panels cover earlier ones.
	/// </summary>
	public bool exit = false,helpScreen= false,Settings= false,isplay= false,loading= false,RateUS;
    int level;
	public AudioClip click,back;
    /// <summary>
    /// Its fontSize is recomputed from the screen width on every OnGUI call, so labels scale with
    /// resolution.
    /// </summary>
    public GUIStyle style;
    
    void Start()
    {
        // Both prefs are forced to 1 whenever this menu starts, so sound and music begin on
        // whatever was stored earlier.
        PlayerPrefs.SetInt("Sound", 1);
        PlayerPrefs.SetInt("Music", 1);
        // The prompt appears only after LevelClear1 exceeds 2 and until "Rated" holds 8, which
        // only the prompt's first button writes.
        if (PlayerPrefs.GetInt("Rated") != 8 && PlayerPrefs.GetInt("LevelClear1") > 2)
            RateUS = true;
    }

    /// <summary>
    /// The Music pref is polled each frame. A value other than 0 or 1 leaves the AudioSource as it
    /// was. The AudioSource must be on this same game object.
    /// </summary>
    void Update()
    {
        if (PlayerPrefs.GetInt("Music") == 0)
        {
            GetComponent<AudioSource>().enabled = false;
        }
        if (PlayerPrefs.GetInt("Music") == 1)
        {
            GetComponent<AudioSource>().enabled = true;
        }
    }
  	void  OnGUI(){
        // The size is 3% of the width. For example, 1920 × 0.03 = 57.6, which Convert.ToInt32
        // rounds to 58.
        style.fontSize = System.Convert.ToInt32(Screen.width * 0.03f);
  		// customStyles is indexed directly up to 25, so the skin needs at least 26 custom styles.
  		GUI.skin = skin;

		// The main page is shown only when no other screen is flagged.
		if (exit==false && helpScreen==false && Settings==false && isplay==false && loading==false && RateUS==false)
        {
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), BG2);
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), BG);
			// The result is ignored, so this button only shows a title image in style 21. The same
			// pattern is used on the other screens with styles 23, 24 and 25.
			GUI.Button(new Rect(Screen.width*0.4f, Screen.height*0.03f, Screen.width*0.205f, Screen.height*0.08f),  string.Empty, skin.customStyles[21]);
			//Setting Box Background
			GUI.DrawTexture(new Rect(Screen.width*0.2f, Screen.height*0.175f, Screen.width*0.6f, Screen.height*0.75f),SettingsBG);

			// Setting isplay hides the main page from the next OnGUI pass on and shows the level
			// select.
			if (GUI.Button(new Rect(Screen.width*0.375f, Screen.height*0.225f, Screen.width*0.25f, Screen.height*0.12f),string.Empty, skin.customStyles[3])){
				if(PlayerPrefs.GetInt("Sound") == 1)
				{GetComponent<AudioSource>().PlayOneShot(click,0.7f);}
				isplay=true;
			}
			if (GUI.Button(new Rect(Screen.width*0.375f, Screen.height*0.375f, Screen.width*0.25f, Screen.height*0.12f),string.Empty , skin.customStyles[4])){
                if (PlayerPrefs.GetInt("Sound") == 1)
				{GetComponent<AudioSource>().PlayOneShot(click,0.7f);}
				Settings=true;
			}
			if (GUI.Button(new Rect(Screen.width*0.375f, Screen.height*0.52f, Screen.width*0.25f, Screen.height*0.12f), string.Empty, skin.customStyles[5]))
            {
                if (PlayerPrefs.GetInt("Sound") == 1)
                { GetComponent<AudioSource>().PlayOneShot(click, 0.7f); }
				// Opens an external page. The menu state does not change.
				Application.OpenURL("http://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.example.app");
			}
			if (GUI.Button(new Rect(Screen.width*0.375f, Screen.height*0.7f, Screen.width*0.25f, Screen.height*0.12f), string.Empty, skin.customStyles[6]))
			{
                if (PlayerPrefs.GetInt("Sound") == 1)
				{GetComponent<AudioSource>().PlayOneShot(click,0.7f);}
				Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleDeveloper");
			}

            // Escape is checked only while the main page is visible, and it opens the exit
            // confirmation.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (PlayerPrefs.GetInt("Sound") == 1) { GetComponent<AudioSource>().PlayOneShot(click, 1);}
                exit = true;
            }


        }

		// Sound and Music each have two buttons sharing one rectangle, and the current pref picks
		// which one is drawn.
		if (Settings == true) {
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), BG2);
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), ExitBG);
			GUI.DrawTexture(new Rect(Screen.width*0.2f, Screen.height*0.2f, Screen.width*0.6f, Screen.height*0.6f),HelpScreenT);
			GUI.Button(new Rect(Screen.width*0.4f, Screen.height*0.03f, Screen.width*0.205f, Screen.height*0.08f),  string.Empty, skin.customStyles[23]);
            if (PlayerPrefs.GetInt("Sound") == 1)
            {
                if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.275f, Screen.width * 0.2f, Screen.height * 0.14f), string.Empty, skin.customStyles[9]))
                {
                    // Sound is switched off without a click, because the click would play only
                    // while Sound is on.
                    PlayerPrefs.SetInt("Sound", 0);
                }
            }
            if (PlayerPrefs.GetInt("Music") == 1)
            {
                if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.45f, Screen.width * 0.2f, Screen.height * 0.14f), string.Empty, skin.customStyles[7]))
                {
                    if (PlayerPrefs.GetInt("Sound") == 1) { GetComponent<AudioSource>().PlayOneShot(click, 0.7f); }
                    // The music stops through Update, which disables the AudioSource on the next
                    // frame.
                    PlayerPrefs.SetInt("Music", 0);
                }
            }
            // The pref is read again here, so a press that just turned Sound off draws the
            // off-state button in this same pass.
            if (PlayerPrefs.GetInt("Sound") == 0)
            {
                if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.275f, Screen.width * 0.2f, Screen.height * 0.14f),string.Empty, skin.customStyles[10]))
                {
                    if (PlayerPrefs.GetInt("Sound") == 1) { GetComponent<AudioSource>().PlayOneShot(click, 0.7f); }
                    PlayerPrefs.SetInt("Sound", 1);
                }
            }
            if (PlayerPrefs.GetInt("Music") == 0)
            {
                if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.45f, Screen.width * 0.2f, Screen.height * 0.14f), string.Empty, skin.customStyles[8]))
                {
                    if (PlayerPrefs.GetInt("Sound") == 1) { GetComponent<AudioSource>().PlayOneShot(click, 0.7f); }
                    PlayerPrefs.SetInt("Music", 1);
                }
            }

			// Clearing Settings returns to the main page, as long as no other flag is set.
			if (GUI.Button(new Rect(Screen.width*0.8f, Screen.height*0.9f, Screen.width*0.15f, Screen.height*0.09f),string.Empty , skin.customStyles[20]))
            {
                if (PlayerPrefs.GetInt("Sound") == 1)
				{GetComponent<AudioSource>().PlayOneShot(click,0.7f);}
				Settings=false;
			}

		}
        if (helpScreen == true)
        {
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), HelpScreenT);
            // GetKey reacts while Escape is held, not only on the press.
            if (Input.GetKey(KeyCode.Escape)) { helpScreen = false; if (PlayerPrefs.GetInt("Sound") == 1) { GetComponent<AudioSource>().PlayOneShot(click, 0.7f); } }
        }
		// While RateUS is true the main page is suppressed, so this prompt stands in for it.
		if (RateUS == true) {
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), BG2);
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), ExitBG);
			GUI.DrawTexture (new Rect (Screen.width * 0.2f, Screen.height * 0.2f, Screen.width * 0.6f, Screen.height * 0.6f), HelpScreenT);
            GUI.Label(new Rect(Screen.width * 0.275f , Screen.height * 0.4f, Screen.width * 0.6f, Screen.height * 0.4f), "  Would you like to Rate Us?", style);
			if (GUI.Button(new Rect(Screen.width*0.27f, Screen.height*0.55f, Screen.width*0.225f, Screen.height*0.12f), string.Empty, skin.customStyles[11]))
            {
                if (PlayerPrefs.GetInt("Sound") == 1)
				{GetComponent<AudioSource>().PlayOneShot(click,0.7f);}
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
				// Writing 8 makes Start's check false on later runs, so the prompt stops
				// appearing.
				PlayerPrefs.SetInt ("Rated", 8);
				RateUS = false;
			}
			if (GUI.Button(new Rect(Screen.width*0.52f, Screen.height*0.55f, Screen.width*0.225f, Screen.height*0.12f), string.Empty, skin.customStyles[12]))
            {
                if (PlayerPrefs.GetInt("Sound") == 1) { GetComponent<AudioSource>().PlayOneShot(click, 0.7f); }
				RateUS = false;
				// Start does not read Rate2Us, so after this choice the prompt shows again the
				// next time the menu starts with enough progress.
				PlayerPrefs.SetInt ("Rate2Us", 9);
			}


		}
      if (exit == true)
      {
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), BG2);
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), ExitBG);
			GUI.DrawTexture(new Rect(Screen.width*0.2f, Screen.height*0.2f, Screen.width*0.6f, Screen.height*0.6f), HelpScreenT);
          GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.03f, Screen.width * 0.205f, Screen.height * 0.08f), string.Empty, skin.customStyles[24]);
          GUI.Label(new Rect(Screen.width * 0.375f , Screen.height * 0.3f, Screen.width * 0.6f, Screen.height * 0.4f), " ARE YOU SURE?", style);
          if (GUI.Button(new Rect(Screen.width * 0.27f, Screen.height * 0.55f, Screen.width * 0.225f, Screen.height * 0.12f), string.Empty, skin.customStyles[11]))
          {
              if (PlayerPrefs.GetInt("Sound") == 1)
              { GetComponent<AudioSource>().PlayOneShot(click, 0.7f); }
				// Application.Quit has no effect in the editor.
				Application.Quit();

				          }
          if (GUI.Button(new Rect(Screen.width * 0.52f, Screen.height * 0.55f, Screen.width * 0.25f, Screen.height * 0.12f), string.Empty, skin.customStyles[12]))
          {
              if (PlayerPrefs.GetInt("Sound") == 1)
              { GetComponent<AudioSource>().PlayOneShot(click, 0.7f); }
              // Clearing exit returns to the main page.
              exit = false;
          }
      }
		// Level k loads build index k + 1. Each level n from 2 upward unlocks when LevelClear1 >
		// n. For example, with LevelClear1 = 4, levels 2 and 3 are open and level 4 is still
		// locked.
		if (isplay == true) {
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), BG2);
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), BG);
			GUI.DrawTexture(new Rect(Screen.width * 0.15f, Screen.height * 0.15f, Screen.width * 0.7f, Screen.height * 0.8f), SettingsBG);
			GUI.Button(new Rect(Screen.width*0.4f, Screen.height*0.03f, Screen.width*0.205f, Screen.height*0.08f),  string.Empty, skin.customStyles[25]);
			//Level 1
				if (GUI.Button(new Rect(Screen.width * 0.225f, Screen.height * 0.275f, Screen.width * 0.14f, Screen.height * 0.1f), string.Empty, skin.customStyles[13]))
				{
					// Level 1 is always available and plays no click sound.
					isplay = false;
					loading = true;
					// Setting loading shows the "Loading" label while scene index 2 loads.
					Application.LoadLevel (2);
				}

			//Level 2
			if (PlayerPrefs.GetInt ("LevelClear1") > 2) {
                if (GUI.Button(new Rect(Screen.width * 0.425f, Screen.height * 0.275f, Screen.width * 0.14f, Screen.height * 0.1f),string.Empty, skin.customStyles[14]))
                {
                    if (PlayerPrefs.GetInt("Sound") == 1)
					{GetComponent<AudioSource>().PlayOneShot(click,0.7f);}
					isplay = false;
					loading = true;
					Application.LoadLevel (3);
				}
			} else {
                // A locked slot draws style 22 in the same rectangle, and its click does nothing.
                if (GUI.Button(new Rect(Screen.width*0.425f, Screen.height*0.275f, Screen.width*0.14f, Screen.height*0.1f), string.Empty, skin.customStyles[22]))
				{}
			}
				
			//Level 3
			if (PlayerPrefs.GetInt ("LevelClear1") > 3) {
                if (GUI.Button(new Rect(Screen.width*0.625f, Screen.height*0.275f, Screen.width*0.14f, Screen.height*0.1f), string.Empty, skin.customStyles[15]))
                {
                    if (PlayerPrefs.GetInt("Sound") == 1)
				{GetComponent<AudioSource>().PlayOneShot(click,0.7f);}
					isplay=false;
					loading=true;
					Application.LoadLevel (4);
				}
			} else {
                if (GUI.Button(new Rect(Screen.width*0.625f, Screen.height*0.275f, Screen.width*0.14f, Screen.height*0.1f), string.Empty, skin.customStyles[22]))
				{}
			}

			//Level 4
			if (PlayerPrefs.GetInt ("LevelClear1") > 4) {
                if (GUI.Button(new Rect(Screen.width * 0.225f, Screen.height * 0.5f, Screen.width * 0.14f, Screen.height * 0.1f), string.Empty, skin.customStyles[16]))
                {
                    if (PlayerPrefs.GetInt("Sound") == 1)
					{GetComponent<AudioSource>().PlayOneShot(click,0.7f);}
					isplay = false;
					loading = true;
					Application.LoadLevel (5);
				}
			} else {
                if (GUI.Button(new Rect(Screen.width*0.225f, Screen.height*0.5f, Screen.width*0.14f, Screen.height*0.1f), string.Empty, skin.customStyles[22]))
				{}
			}

			//Level 5
			if (PlayerPrefs.GetInt ("LevelClear1") > 5) {
                if (GUI.Button(new Rect(Screen.width * 0.425f, Screen.height * 0.5f, Screen.width * 0.14f, Screen.height * 0.1f), string.Empty, skin.customStyles[17]))
                {
                    if (PlayerPrefs.GetInt("Sound") == 1)
					{GetComponent<AudioSource>().PlayOneShot(click,0.7f);}
					isplay = false;
					loading = true;
					Application.LoadLevel (6);
				}
			} else {
                if (GUI.Button(new Rect(Screen.width*0.425f, Screen.height*0.5f, Screen.width*0.14f, Screen.height*0.1f), string.Empty, skin.customStyles[22]))
				{}
			}
				
			//Level 6
			if (PlayerPrefs.GetInt ("LevelClear1") > 6) {
                if (GUI.Button(new Rect(Screen.width*0.625f, Screen.height*0.5f, Screen.width*0.14f, Screen.height*0.1f), string.Empty, skin.customStyles[18]))
                {
                    if (PlayerPrefs.GetInt("Sound") == 1)
					{GetComponent<AudioSource>().PlayOneShot(click,0.7f);}
					isplay = false;
					loading = true;
					Application.LoadLevel (7);
				}
			} else {
                if (GUI.Button(new Rect(Screen.width*0.625f, Screen.height*0.5f, Screen.width*0.14f, Screen.height*0.1f), string.Empty, skin.customStyles[22]))
				{}
			}
				
			//Level 7
			if (PlayerPrefs.GetInt ("LevelClear1") > 7) {
                // Level 7 sits alone in the middle column of the third row.
                if (GUI.Button(new Rect(Screen.width*0.425f, Screen.height*0.725f, Screen.width*0.14f, Screen.height*0.1f), string.Empty, skin.customStyles[19]))
                {
                    if (PlayerPrefs.GetInt("Sound") == 1)
					{GetComponent<AudioSource>().PlayOneShot(click,0.7f);}
					isplay = false;
					loading = true;
					Application.LoadLevel (8);
				}
			} else {
                if (GUI.Button(new Rect(Screen.width*0.425f, Screen.height*0.725f, Screen.width*0.14f, Screen.height*0.1f), string.Empty, skin.customStyles[22]))
				{}
			}
		
			// This back button returns to the main page by clearing isplay.
			if (GUI.Button(new Rect(Screen.width*0.8f, Screen.height*0.9f, Screen.width*0.15f, Screen.height*0.09f), string.Empty, skin.customStyles[20]))
			{
                if (PlayerPrefs.GetInt("Sound") == 1)
				{GetComponent<AudioSource>().PlayOneShot(click,0.7f);}
				isplay=false;
			}
				}

		// This overlay is checked last, so it covers any panel still flagged.
		if (loading == true) {
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), BG2);
            GUI.Label(new Rect(Screen.width * 0.5f, Screen.height * 0.5f, Screen.width * 0.4f, Screen.height * 0.3f), "Loading.......", style);
		}

  		}


}
