/*
 * Shows a loading screen that either waits three seconds and loads the next scene, or first asks
 * the player to take a recommended gun. The choice depends on the current level index and the
 * saved "Gun" preference. Start decides, Update runs the timer, and OnGUI draws the objective or
 * the gun choice.
 */
using UnityEngine;

public class LoadingScreenScript : MonoBehaviour
{
    public GUIStyle missionObjective;

    public GUIStyle button;

    public GameObject loadingText;

    public GameObject[] guns;

    private bool load;

    private bool loadStarted;

    private bool startTimer;

    private int gunIndex;

    private float timer;

    void Start()
    {
        Time.timeScale = 1.0f;
        // Font size scales with width, so 1000 px wide gives 20.
        button.fontSize = (Screen.width * 20) / 1000;
        gunIndex = 0;
        timer = 0.0f;
        load = false;
        loadStarted = false;
        startTimer = false;
        // Level 1 clears any stored mission objective text.
        if (Application.loadedLevel == 1)
        { 
            PlayerPrefs.SetString("MissionObjective", string.Empty);
        }
        missionObjective.fontSize = (Screen.width * 40) / 1000;
        // Levels 9–15 recommend gun 1 unless the saved gun is 1 or 2. Level 17 and up recommend
        // gun 2 unless it is already 2. Other levels, including 16, load at once.
        if (Application.loadedLevel >= 9 && Application.loadedLevel <= 15)
        {
            if (PlayerPrefs.GetInt("Gun") == 1 || PlayerPrefs.GetInt("Gun") == 2)
            { 
                load = true;
            }
            else
            {
                guns[1].SetActive(true);
                gunIndex = 1;
            }
        }
        else if (Application.loadedLevel >= 17)
        {
            if (PlayerPrefs.GetInt("Gun") == 2)
            { 
                load = true;
            }
            else
            {
                guns[2].SetActive(true);
                gunIndex = 2;
            }
        }
        else
        { 
            load = true;
        }
    }

    void Update()
    {
        // loadStarted makes this block run once, starting the three-second wait.
        if (load && !loadStarted)
        {
            loadStarted = true;
            startTimer = true;
            loadingText.SetActive(true);
        }
        if (startTimer)
        {
            timer += Time.deltaTime;
            if (timer >= 3.0f)
            {
                startTimer = false;
                LoadNext();
            }
        }
    }

    void LoadNext()
    {
        // Loads the scene whose build index follows the current one.
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    void OnGUI()
    {
        if (load)
        {
            GUI.Label(new Rect(Screen.width * 0.25f, Screen.height * 0.575f, Screen.width * 0.5f, Screen.height * 0.2f), PlayerPrefs.GetString("MissionObjective"), missionObjective);
        }
        else
        {
            GUI.Label(new Rect(Screen.width * 0.25f, Screen.height * 0.1f, Screen.width * 0.5f, Screen.height * 0.2f), "The Recommended Gun For this Hunt is", missionObjective);
            if (GUI.Button(new Rect(Screen.width * 0.35f, Screen.height * 0.75f, Screen.width * 0.3f, Screen.height * 0.1f), "CHOOSE", button))
            {
                // CHOOSE saves the recommended index. CONTINUE leaves the saved gun unchanged.
                load = true;
                PlayerPrefs.SetInt("Gun", gunIndex);
            }
            else if (GUI.Button(new Rect(Screen.width * 0.35f, Screen.height * 0.875f, Screen.width * 0.3f, Screen.height * 0.1f), "CONTINUE WITH CURRENT GUN", button))
            {
                load = true;
            }
        }

    }
}
