/*
 * Flies a helicopter from on-screen climb and descend buttons plus tilt or axis input, and decides
 * on collision whether it has landed or crashed. Update runs every frame: it spins the rotor
 * animation and engine sound up or down, blinks the warning lights, clamps altitude, tracks which
 * finger holds each button, applies climb, forward speed and yaw, and writes the rotation last.
 * OnCollisionEnter either parks the craft, freezing it at fixedPosition and clearing start and
 * fly, or applies damage. OnGUI draws the buttons whose rects Update swaps between normal and
 * pressed sizes. Speeds and timers are static and are reset in Start.
 */
using System;
using System.Linq;
using UnityEngine;

public class HeliControlsScript : MonoBehaviour
{
    /// <summary>
    /// Top forward speed. Update divides by it to get the body pitch, so it must be nonzero.
    /// </summary>
    public float speedmax = 30.0f;

    public float heightSpeedMax = 20.0f;

    /// <summary>
    /// Kept negative, then multiplied by a non-negative factor so the result is a backward speed.
    /// </summary>
    public float reverseSpeedMax = -5.0f;

    /// <summary>
    /// Target vertical speed while the descend button is held.
    /// </summary>
    public float heightReverseSpdMax = -10.0f;

    private Vector3 rot;

    private Vector3 input;

    /// <summary>
    /// Position the craft is pinned to every frame while start is false. A landing overwrites it
    /// with the landing spot.
    /// </summary>
    private Vector3 fixedPosition;

    /// <summary>
    /// Live hit and draw rect for the climb button. It is swapped between RectForwardN and
    /// RectForwardP, the P variant being slightly larger and shifted up-left.
    /// </summary>
    private Rect RectForward;

    private Rect RectForwardN;

    private Rect RectForwardP;

    private Rect RectBack;

    private Rect RectBackN;

    private Rect RectBackP;

    private Rect RectStart;

    private Rect RectWater;

    private Rect RectWaterP;

    private Rect RectWaterN;

    public GameObject halos;

    public Transform myBody;

    public AudioSource heliAudio;

    /// <summary>
    /// Set when the craft comes to rest on a BombPlace-tagged collider. Static, so it is reset in
    /// Start.
    /// </summary>
    public static bool isreached;

    public static bool isreached2;

    public Material lightMat;

    public Texture Forward;

    public Texture Back;

    public Texture startT;

    public Texture waterT;

    public Texture Blockage;

    public bool isbomplace;

    /// <summary>
    /// Altitude band. Update pushes the craft 0.1 back inside whenever it reaches either bound.
    /// </summary>
    public float UpperY;

    public float LowerY;

    public ParticleEmitter waterP;

    public float blastSpeed = 20.0f;

    private bool bound;

    private bool start;

    private bool fly;

    private bool move;

    private Vector2 hitPoint;

    /// <summary>
    /// fingerId of the touch holding the climb button, or -1 when it is free. Claiming one button
    /// frees the other.
    /// </summary>
    private int forwardFID = -1;

    private int backFID = -1;

    private int waterFID = -1;

    private FlightOnHit terrainDestroy;

    /// <summary>
    /// Speed along local forward, negative when reversing. Static, so one value is shared by every
    /// instance.
    /// </summary>
    public static float currentSpeed;

    public static float currentHeightSpd;

    public static float bodyRotationX;

    /// <summary>
    /// Seconds into the light blink cycle, which restarts at 3.75.
    /// </summary>
    public static float haloTime;

    private AudioClip collisionFX;

    void Start()
    {
        // Static fields keep their values across scene loads, so every shared flag and speed is
        // cleared here.
        BombPlace.policemove = false;
        isbomplace = false;
        isreached2 = false;
        halos.SetActive(false);
        lightMat.color = new Color(0.53f, 0.53f, 0.53f, 0.53f);
        fixedPosition = transform.position;
        // Speed 0 freezes the rotor clip until the start button is pressed.
        animation[animation.clip.name].speed = 0.0f;
        start = false;
        fly = false;
        move = false;
        isreached = false;
        currentSpeed = 0.0f;
        currentHeightSpd = 0.0f;
        bodyRotationX = 0.0f;
        haloTime = 0.0f;
        rot = transform.localEulerAngles;
        // Width and height both come from Screen.height, so the buttons stay square on any aspect
        // ratio. Only x depends on Screen.width.
        RectForwardN = new Rect(Screen.width * 0.025f, Screen.height * 0.73f, Screen.height * 0.225f, Screen.height * 0.225f);
        RectForwardP = new Rect(Screen.width * 0.013f, Screen.height * 0.718f, Screen.height * 0.25f, Screen.height * 0.25f);
        RectForward = RectForwardN;
        RectBackN = new Rect(Screen.width * 0.19f, Screen.height * 0.75f, Screen.height * 0.2f, Screen.height * 0.2f);
        RectBackP = new Rect(Screen.width * 0.178f, Screen.height * 0.738f, Screen.height * 0.225f, Screen.height * 0.225f);
        RectBack = RectBackN;
        RectStart = new Rect(Screen.width * 0.8f, Screen.height * 0.75f, Screen.height * 0.2f, Screen.height * 0.2f);
        RectWaterP = new Rect(Screen.width * 0.8f, Screen.height * 0.738f, Screen.height * 0.225f, Screen.height * 0.225f);
        RectWaterN = new Rect(Screen.width * 0.812f, Screen.height * 0.75f, Screen.height * 0.2f, Screen.height * 0.2f);
        RectWater = RectWaterN;
    }

    void Awake()
    {
        // Awake runs before Start. The Resources loads replace whatever textures were assigned in
        // the inspector, and a failed load leaves null.
        terrainDestroy = (FlightOnHit)gameObject.GetComponent(typeof(FlightOnHit));
        Forward = Resources.Load("Up ward Btn", typeof(Texture2D)) as Texture2D;
        Back = Resources.Load("Down ward Btn", typeof(Texture2D)) as Texture2D;
        startT = Resources.Load("heli button", typeof(Texture2D)) as Texture2D;
        collisionFX = Resources.Load("CarCrash", typeof(AudioClip)) as AudioClip;
    }

    void Update()
    {
        // Full forward speed (30 of 30) gives a -15 degree nose-down target, and full reverse (-5)
        // gives +2.5. Lerp eases toward it.
        bodyRotationX = Mathf.Lerp(bodyRotationX, -currentSpeed / speedmax * 15.0f, Time.deltaTime * 2.0f);
        myBody.localEulerAngles = new Vector3(bodyRotationX, myBody.localEulerAngles.y, myBody.localEulerAngles.z);

        // At 15 or more the terrain-hit flag is on, below 15 it is off. The flag is written only
        // when it changes.
        if (currentSpeed >= 15)
        {
            if (!terrainDestroy.terrainHitDestroy)
            {
                terrainDestroy.terrainHitDestroy = true;
            }
        }
        else
        {
            if (terrainDestroy.terrainHitDestroy)
            {
                terrainDestroy.terrainHitDestroy = false;
            }
        }

        if (start)
        {
            // Velocity is cleared every frame, so all motion comes from Translate rather than
            // physics.
            rigidbody.velocity = new Vector3(0, 0, 0);
            if (rigidbody.constraints != RigidbodyConstraints.None)
            {
                rigidbody.useGravity = false;
                rigidbody.constraints = RigidbodyConstraints.None;
            }
            if (!heliAudio.isPlaying)
            {
                heliAudio.pitch = 0.2f;
                heliAudio.Play();
            }
            // The Lerp aims at 1.2 so speed actually passes 1.0 in finite time. It is then clamped
            // to 1, and that enables fly.
            if (animation[animation.clip.name].speed != 1.0f)
            {
                animation[animation.clip.name].speed = Mathf.Lerp(animation[animation.clip.name].speed, 1.2f, Time.deltaTime * 0.3f);
            }
            // Pitch runs from 0.2 with the rotor stopped to 1.0 at full rotor speed.
            heliAudio.pitch = 0.2f + animation[animation.clip.name].speed * 0.8f;
            if (animation[animation.clip.name].speed >= 1.0f)
            {
                animation[animation.clip.name].speed = 1.0f;
                fly = true;
            }
            haloTime += Time.deltaTime;
            // Two red flashes per cycle: on for 3.0–3.25, off for 3.25–3.5, on for 3.5–3.75, then
            // off and reset. The activeInHierarchy checks stop the light being toggled every
            // frame.
            if (haloTime >= 3 && haloTime < 3.25)
            {
                if (!halos.activeInHierarchy)
                {
                    halos.SetActive(true);
                    lightMat.color = new Color(0.706f, 0.0f, 0.0f, 0.53f);
                }
            }
            if (haloTime >= 3.25 && haloTime < 3.50)
            {
                if (halos.activeInHierarchy)
                {
                    halos.SetActive(false);
                    lightMat.color = new Color(0.53f, 0.53f, 0.53f, 0.53f);
                }
            }
            if (haloTime >= 3.50 && haloTime < 3.75f)
            {
                if (!halos.activeInHierarchy)
                {
                    halos.SetActive(true);
                    lightMat.color = new Color(0.706f, 0.0f, 0.0f, 0.53f);
                }
            }
            if (haloTime >= 3.75f)
            {
                if (halos.activeInHierarchy)
                {
                    halos.SetActive(false);
                    lightMat.color = new Color(0.53f, 0.53f, 0.53f, 0.53f);
                }
                haloTime = 0;
            }
        }
        else
        {
            if (halos.activeInHierarchy)
            {
                halos.SetActive(false);
                lightMat.color = new Color(0.53f, 0.53f, 0.53f, 0.53f);
            }
            // While not started the craft is held in place and its position is frozen.
            transform.position = fixedPosition;
            rigidbody.velocity = new Vector3(0, 0, 0);
            if (rigidbody.constraints == RigidbodyConstraints.None)
            {
                rigidbody.constraints = RigidbodyConstraints.FreezePosition;
            }
            if (animation[animation.clip.name].speed != 0.0f)
            {
                // The Lerp aims at -0.2 so speed crosses 0 and gets clamped, instead of only
                // creeping toward 0.
                animation[animation.clip.name].speed = Mathf.Lerp(animation[animation.clip.name].speed, -0.2f, Time.deltaTime * 0.5f);
            }
            heliAudio.pitch = 0.2f + animation[animation.clip.name].speed * 0.8f;
            if (animation[animation.clip.name].speed <= 0.0f)
            {
                animation[animation.clip.name].speed = 0.0f;
            }
            // Sound stops only once the rotor has fully stopped. While it winds down the sound
            // keeps playing at falling pitch.
            if (animation[animation.clip.name].speed == 0.0f)
            {
                if (heliAudio.isPlaying)
                {
                    heliAudio.Stop();
                }
            }
            else
            {
                if (!heliAudio.isPlaying)
                {
                    heliAudio.Play();
                }
            }
        }

        if (transform.position.y <= LowerY)
        {
            transform.position = new Vector3(transform.position.x, LowerY + 0.1f, transform.position.z);
        }
        else if (transform.position.y >= UpperY)
        {
            transform.position = new Vector3(transform.position.x, UpperY - 0.1f, transform.position.z);
        }

        foreach (Touch touch in Input.touches)
        {
            Vector2 invertTouchY = new Vector2(touch.position.x, Screen.height - touch.position.y); // we use an inverted Y coordinates for IMGUI
            // A button can be claimed only once fly is true and only by one finger. Pressing one
            // button releases the other.
            if (touch.phase == TouchPhase.Began && !Pause.p)
            {
                if (RectForward.Contains(invertTouchY) && forwardFID == -1 && fly)
                {
                    forwardFID = touch.fingerId;
                    RectForward = RectForwardP;
                    backFID = -1;
                    RectBack = RectBackN;
                }
                else if (RectBack.Contains(invertTouchY) && backFID == -1 && fly)
                {
                    backFID = touch.fingerId;
                    RectBack = RectBackP;
                    forwardFID = -1;
                    RectForward = RectForwardN;
                }

                // The start button works before fly is set, but not while Pause.p is true.
                if (RectStart.Contains(invertTouchY))
                {
                    if (!start)
                    {
                        start = true;
                        animation.Play();
                    }
                }
            }

            if (touch.phase == TouchPhase.Moved && !Pause.p)
            {
                // While held, the pressed rect is the one tested, and it is larger, which gives
                // the finger some slack. Sliding off it releases the button.
                if (RectForward.Contains(invertTouchY) && forwardFID == touch.fingerId)
                {
                    // Climb eases in at three times the rate of descent, which uses plain
                    // Time.deltaTime.
                    currentHeightSpd = Mathf.Lerp(currentHeightSpd, heightSpeedMax, Time.deltaTime * 3.0f);
                    transform.Translate(Vector3.up * Time.deltaTime * currentHeightSpd);
                }
                else if (forwardFID == touch.fingerId)
                {
                    forwardFID = -1;
                    RectForward = RectForwardN;
                }
                if (RectBack.Contains(invertTouchY) && backFID == touch.fingerId)
                {
                    currentHeightSpd = Mathf.Lerp(currentHeightSpd, heightReverseSpdMax, Time.deltaTime);
                    transform.Translate(Vector3.up * Time.deltaTime * currentHeightSpd);

                }
                else if (backFID == touch.fingerId)
                {
                    backFID = -1;
                    RectBack = RectBackN;
                }
            }

            // Stationary touches get exactly the same handling as Moved, so holding still keeps
            // climbing or descending.
            if (touch.phase == TouchPhase.Stationary && !Pause.p)
            {
                if (RectForward.Contains(invertTouchY) && forwardFID == touch.fingerId)
                {
                    currentHeightSpd = Mathf.Lerp(currentHeightSpd, heightSpeedMax, Time.deltaTime * 3.0f);
                    transform.Translate(Vector3.up * Time.deltaTime * currentHeightSpd);
                }
                else if (forwardFID == touch.fingerId)
                {
                    forwardFID = -1;
                    RectForward = RectForwardN;
                }
                if (RectBack.Contains(invertTouchY) && backFID == touch.fingerId)
                {
                    currentHeightSpd = Mathf.Lerp(currentHeightSpd, heightReverseSpdMax, Time.deltaTime);
                    transform.Translate(Vector3.up * Time.deltaTime * currentHeightSpd);
                }
                else if (backFID == touch.fingerId)
                {
                    backFID = -1;
                    RectBack = RectBackN;
                }
            }

            // Ended and Canceled release a button wherever the finger lifts, even while paused.
            if (touch.phase == TouchPhase.Ended)
            {
                if (forwardFID == touch.fingerId)
                {
                    forwardFID = -1;
                    RectForward = RectForwardN;
                }
                if (backFID == touch.fingerId)
                {
                    backFID = -1;
                    RectBack = RectBackN;
                }
            }

            if (touch.phase == TouchPhase.Canceled)
            {
                if (forwardFID == touch.fingerId)
                {
                    forwardFID = -1;
                    RectForward = RectForwardN;
                }
                if (backFID == touch.fingerId)
                {
                    backFID = -1;
                    RectBack = RectBackN;
                }
            }
        }
        // With no button held, vertical speed decays toward 0. Inside ±0.1 it is snapped to
        // exactly 0, which the landing test in OnCollisionEnter compares against.
        if (forwardFID == -1 && backFID == -1)
        {
            if (currentHeightSpd >= -0.1f && currentHeightSpd <= 0.1f)
            {
                currentHeightSpd = 0;
            }
            else
            {
                currentHeightSpd = Mathf.Lerp(currentHeightSpd, 0, Time.deltaTime);
            }
            transform.Translate(Vector3.up * Time.deltaTime * currentHeightSpd);
        }

        // Tests only layer 12, up to 2.5 units below. Near ground with |speed| under 1, move is
        // false, which blocks forward motion and turning.
        int layerMask = 1 << 12;
        move = true;
        if (Physics.Raycast(transform.position, Vector3.down, 2.5f, layerMask) && currentSpeed < 1.0f && currentSpeed > -1.0f)
        {
            move = false;
            currentSpeed = 0;
        }

        // Keyboard or joystick axes are used, except on Android, where the calibrated
        // accelerometer replaces them.
        input = new Vector3(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"), 0);
        if (Application.platform == RuntimePlatform.Android)
        {
            input = AccelerometerCalibrator.CalliberatedInput;
        }
        if (fly && move)
        {
            // Roll target: input.x of 1 leans the craft to -35 degrees.
            rot.z = Mathf.LerpAngle(rot.z, input.x * -35, Time.deltaTime * 2.0f);
            if (Application.isMobilePlatform)
            {
                // Mobile uses |input.y|. From 0.875 to 1 it maps to reverse, with 1.0 giving -5.
                // From 0.2 to 0.875 it maps to forward, with 0.5 giving 30*0.375/0.675 ≈ 16.7.
                // Below 0.2 it snaps straight to speedmax.
                float speed = Mathf.Abs(input.y);
                if (speed >= 0.875f)
                {
                    currentSpeed = Mathf.Lerp(currentSpeed, reverseSpeedMax * ((speed - 0.875f) / 0.125f), Time.deltaTime);
                    transform.Translate(Vector3.forward * Time.deltaTime * currentSpeed);
                }
                else if (speed < 0.875f && speed >= 0.2f)
                {
                    currentSpeed = Mathf.Lerp(currentSpeed, speedmax * ((0.875f - speed) / 0.675f), Time.deltaTime);
                    transform.Translate(Vector3.forward * Time.deltaTime * currentSpeed);
                }
                else if (speed < 0.2f)
                {
                    currentSpeed = speedmax;
                    transform.Translate(Vector3.forward * Time.deltaTime * currentSpeed);
                }
            }
            else
            {
                // A positive axis scales speedmax. A negative axis scales reverseSpeedMax by
                // -input.y, so -0.5 gives a target of -2.5.
                currentSpeed = Mathf.Lerp(currentSpeed, input.y > 0 ? speedmax * input.y : reverseSpeedMax * -input.y, Time.deltaTime);
                transform.Translate(Vector3.forward * Time.deltaTime * currentSpeed);
            }
            if (input.x != 0)
            {
                // The target is always rot.y + 40*input.x, so each frame adds about
                // 80*input.x*deltaTime degrees, a steady turn rather than a fixed heading.
                rot.y = Mathf.LerpAngle(rot.y, (input.x * 40) + rot.y, Time.deltaTime * 2.0f);
            }
        }
        transform.localEulerAngles = rot;
    }

    void OnCollisionEnter(Collision col)
    {
        // collisionCheck true means the crash sound plays. Any contact normal with y ≥ 0.9 (a flat
        // surface below) clears it.
        bool collisionCheck = true;
        bool padDamaged = false;
        if (col.gameObject.tag == "Barrier")
        {
            // Barrier shows the blockage overlay via bound and plays no sound.
            bound = true;
            collisionCheck = false;
        }
        if (col.collider.tag == "BombPlace")
        {
            if (!isreached)
            {
                print(col.gameObject.tag);
                print(currentSpeed);
                print(currentHeightSpd);

                for (int i = 0; i < col.contacts.Length; i++)
                {
                    if (col.contacts[i].normal.y >= 0.9f)
                    {
                        collisionCheck = false;
                    }
                    print(col.contacts[i].normal.y);
                }
                // Soft pad landing: descending no faster than -5, |speed| under 3, and a flat
                // contact. This parks the craft and sets isreached.
                if (currentHeightSpd >= -5.0f && currentSpeed < 3.0f && currentSpeed > -3.0f && !collisionCheck)
                {
                    start = false;
                    currentSpeed = 0;
                    currentHeightSpd = 0;
                    fly = false;
                    fixedPosition = transform.position;
                    isreached = true;
                }
                else if (currentSpeed > 3.0f || currentSpeed < -5.0f || currentHeightSpd < -3.0f)
                {
                    gameObject.GetComponent<DamageManager>().ApplyDamage(300, col.gameObject);
                    collisionCheck = true;
                    padDamaged = true;
                }
            }
            // The craft is already parked with both speeds zero and the contact is flat, so this
            // also counts as reaching the pad.
            if (!collisionCheck && currentHeightSpd == 0 && currentSpeed == 0 && !start)
            {
                isreached = true;
            }
        }
        if (col.gameObject.tag == "police")
        {
            print("Print Police");
        }
        // Every tag except Fire and Barrier, including pads, goes through the general landing
        // check with a tighter -4 descent limit; a pad hit already charged above is not charged
        // again.
        if (col.collider.tag != "Fire" && col.collider.tag != "Barrier")
        {
            for (int i = 0; i < col.contacts.Length; i++)
            {
                if (col.contacts[i].normal.y >= 0.9f)
                {
                    collisionCheck = false;
                }
            }
            // Same parking as the pad case, but with a -4 descent limit. It does not set
            // isreached.
            if (currentHeightSpd >= -4.0f && currentSpeed < 3.0f && currentSpeed > -3.0f && !collisionCheck)
            {
                start = false;
                currentSpeed = 0;
                currentHeightSpd = 0;
                fly = false;
                fixedPosition = transform.position;
            }
            else if (currentSpeed > 3.0f || currentSpeed < -3.0f || currentHeightSpd < -4.0f)
            {
                if (!padDamaged)
                {
                    gameObject.GetComponent<DamageManager>().ApplyDamage(300, col.gameObject);
                }
                collisionCheck = true;
            }
        }
        else
        {
            // This branch runs for Fire or Barrier collider tags. The inner test uses the
            // GameObject's tag, so only Fire-style hits are charged: 200 below blastSpeed, 1000 at
            // or above it.
            if (col.gameObject.tag != "Barrier" && col.gameObject.tag != "police" && col.gameObject.tag != "BombPlace")
            {
                if (currentSpeed < blastSpeed)
                {
                    gameObject.GetComponent<DamageManager>().ApplyDamage(200, col.gameObject);
                }
                else
                {
                    gameObject.GetComponent<DamageManager>().ApplyDamage(1000, col.gameObject);
                }
            }
        }
        if (collisionCheck)
        {
            audio.PlayOneShot(collisionFX);
        }
    }
    void OnCollisionExit(Collision other)
    {
        // Any collision ending clears the overlay, not only a barrier.
        bound = false;
    }
    void OnGUI()
    {
        // isbomplace mirrors !start. The start button is hidden while BombPlace.policemove is
        // true.
        if (!start)
        {
            if (!BombPlace.policemove)
            {
                GUI.DrawTexture(RectStart, startT);
            }
            isbomplace = true;
        }
        else
        {
            isbomplace = false;
        }
        if (!Pause.p && !BombPlace.policemove)
        {
            GUI.DrawTexture(RectForward, Forward);
            GUI.DrawTexture(RectBack, Back);
            if (bound)
            {
                // Blockage overlay, square and sized from screen width.
                GUI.DrawTexture(new Rect(Screen.width * 0.35f, Screen.height * 0.375f, Screen.width * 0.3f, Screen.width * 0.3f), Blockage);
            }
        }
    }
}
