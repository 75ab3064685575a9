/*
 * Shows a wire-cutting screen with a background over the central 80% of the screen and one wire
 * button at a random horizontal fraction of the width. A click destroys player after 0.1 seconds,
 * and instantiate then picks a new random position and resets the flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bombdisposal : MonoBehaviour
{

    public GameObject player;
    public bool isfound;
    public bool istouched;
    public Texture redwire;
    public Texture greenwire;
    public Texture bluewire;
    public Texture yellowwire;
    Vector3 position;

    bool isnext;
    float randomTex;
    public GameObject palyer2;

    float wireposition;

    public Texture BGTex;
    public AudioClip clickFx;

    // Use this for initialization
    void Start()
    {
        isnext = true;
        isfound = false;
        istouched = false;
        randomTex = Random.Range(0.1f, 0.5f);
    }

    void LateUpdate()
    {
    }

    void OnGUI()
    {
        GUI.DrawTexture(new Rect(Screen.width * 0.1f, Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.8f), BGTex);

        // With randomTex 0.3 on a 1000-pixel screen, the button spans x 300 to 500; the 0.1 to 0.5
        // range keeps its right edge within 0.7 of the width.
        if (GUI.Button(new Rect(Screen.width * randomTex, Screen.height * 0.4f, Screen.width * 0.2f, Screen.height * 0.2f), yellowwire))
        {
            isnext = false;
            istouched = true;
            Destroy(player, 0.1F);
            Invoke("instantiate", 0.1f);
        }
    }

    void instantiate()
    {
        palyer2 = player;
        randomTex = Random.Range(0.1f, 0.5f);
        isnext = true;
        istouched = false;
    }

    IEnumerable call()
    {
        Invoke("instantiate", 2.0f);
        yield return new WaitForSeconds(2);
    }
}
