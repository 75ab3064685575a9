/*
 * Ends a bomb drop. A water hit schedules the level-complete flag and any other hit schedules the
 * game-over flag, each 4 seconds later; a countdown at or below one second spawns smoke instead.
 * The shared once flag lets only the first of these three events act, so after the smoke appears a
 * collision spawns nothing. Start clears both static flags, which stay set until the next Start.
 */
using UnityEngine;

public class BombCollision : MonoBehaviour
{

    public GameObject smoke;
    public GameObject particles;
    public GameObject watersplash;
    public float TimeClock;
    bool once;

    public static bool gameComplete;
    public static bool gameOver;

    // Use this for initialization
    void Start()
    {

        gameComplete = false;
        gameOver = false;
        once = false;
        TimeClock = TimerClass.timeT;
        // Replaces any Inspector value with the scene object tagged WaterSplash; that object is
        // then cloned at the impact point.
        watersplash = GameObject.FindGameObjectWithTag("WaterSplash");

    }

    // Update is called once per frame
    void Update()
    {
        TimeClock = TimerClass.timeT;
        if (TimeClock <= 1.0f)
        {
            if (!once)
            {
                Instantiate(smoke, gameObject.transform.position, gameObject.transform.rotation);
            }
            once = true;
        }

    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "water")
        {
            print("droped into water");

            if (!once)
            {
                Instantiate(particles, gameObject.transform.position, gameObject.transform.rotation);
                Instantiate(watersplash, gameObject.transform.position, gameObject.transform.rotation);

                Invoke("GameComplete", 4.0f);

            }
            once = true;
        }
        else
        {
            print(col.gameObject.tag);
            if (!once)
            {
                Instantiate(particles, gameObject.transform.position, gameObject.transform.rotation);


                Invoke("GameOver", 4.0f);
            }
            once = true;
        }
    }

    void GameOver()
    {
        gameOver = true;

    }

    void GameComplete()
    {
        gameComplete = true;

    }
}
