/*
 * Measures the distance to target each frame and, once the helicopter meets the current level's
 * arrival condition, hands control to the ground squad. It activates every squad member, swaps the
 * camera from SmoothFollowBB to policecam, hides illumination and raises the static policemove
 * flag. Levels 2, 4, 6 and 7 wait for HeliControlsScript.isreached with currentSpeed exactly 0.
 * Levels 3, 5 and 8 need to be within 24 units of target at speed 10 or less. The check is not
 * latched, so the handoff repeats every frame while its condition holds.
 */
using UnityEngine;

public class BombPlace : MonoBehaviour
{
    public GameObject target;
    public float distance;
    public Camera mainCam;
    public GameObject illumination;
    bool isbombplace;
    int back;
    public GameObject[] squad;

    public static bool policemove;


    // Use this for initialization
    void Start()
    {

        distance = 50f;

        PlayerPrefs.SetInt("Dest", 1);
        back = PlayerPrefs.GetInt("Dest");
        policemove = false;

    }

    // Update is called once per frame
    void Update()
    {
        back = PlayerPrefs.GetInt("Dest");
        distance = Vector3.Distance(gameObject.transform.position, target.transform.position);


        if (HeliControlsScript.isreached)
        {

            if (Application.loadedLevel == 2 || Application.loadedLevel == 4 || Application.loadedLevel == 6 || Application.loadedLevel == 7)
            {
                if (HeliControlsScript.isreached && HeliControlsScript.currentSpeed == 0)
                {

                    for (int i = 0; i < squad.Length; i++)
                    {
                        squad[i].SetActive(true);

                    }
                    mainCam.GetComponent<SmoothFollowBB>().enabled = false;
                    mainCam.GetComponent<policecam>().enabled = true;

                    illumination.SetActive(false);

                    isbombplace = false;
                    policemove = true;
                }


            }
        }

        if (Application.loadedLevel == 3 || Application.loadedLevel == 5 || Application.loadedLevel == 8)
        {



            if (distance < 24 && HeliControlsScript.currentSpeed <= 10)
            {

                for (int i = 0; i < squad.Length; i++)
                {
                    squad[i].SetActive(true);

                }
                mainCam.GetComponent<SmoothFollowBB>().enabled = false;
                mainCam.GetComponent<policecam>().enabled = true;
                // Only the distance-based branch also switches off the HeliControlsScript on this
                // object.
                gameObject.GetComponent<HeliControlsScript>().enabled = false;
                illumination.SetActive(false);

                isbombplace = false;
                policemove = true;
            }

        }
    }

    void OnCollisionEnter(Collision col)
    {

    }

}
