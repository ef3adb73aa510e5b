/*
 * Drives the parking level's win and fail rules for the player car, polling the four wheel
 * colliders every frame and reacting to physics collisions and trigger entries. Update calls
 * gethited, which fills a park bar while the car stands still on "Parking" ground and, once it is
 * full, hands off to the PlayArea and GameOver components on the object named "MainCamera". For
 * the level number stored under the "ParkingPlace" PlayerPrefs key, gethited also starts or stops
 * a 10-second fail countdown. OnTriggerEnter counts collected points and flips entries of the
 * shared xyz flag array. gethited and OnCollisionEnter read those flags to decide which surfaces
 * or tags fail the level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Expects to share its GameObject with an RCC_CarControllerV3. It also expects a scene object
/// named "MainCamera" carrying Level, PlayArea and GameOver components, which it looks up by name
/// each time it needs them.
/// </summary>
public class CarDriver : MonoBehaviour
{
    /// <summary>
    /// Receives the ground contacts from GetGroundHit. Each check overwrites them and then reads
    /// their collider tags straight away.
    /// </summary>
    WheelHit WheelHitRL;
    WheelHit WheelHitRR;
    WheelHit WheelHitFL;
    WheelHit WheelHitFR;
    /// <summary>
    /// Gates the win sequence so that it runs once per stop. It is cleared when the park bar fills
    /// and set again as soon as the car's truncated speed is non-zero.
    /// </summary>
    private bool hited;
    public WheelCollider FrontLeftWheel, FrontRightWheel, RearLeftWheel, RearRightWheel;
    private Quaternion rotation;
    /// <summary>
    /// Counts trigger objects tagged "Particle" that the car has entered. gethited compares it with
    /// the Level's point_objs count before the park bar may fill.
    /// </summary>
    int count;
    /// <summary>
    /// Per-level stage flags, indexed directly from 0 to 15, so the array must hold at least 16
    /// entries. Start sets their values, OnTriggerEnter flips them as the car passes tagged
    /// triggers, and gethited and OnCollisionEnter read them to pick which rule applies.
    /// </summary>
    public bool[] xyz;
    /// <summary>
    /// Tells failed whether to stop (true) or start (false) the fail countdown. It is set just
    /// before each call.
    /// </summary>
    public bool roadtouch;
    public RCC_CarControllerV3 RCCV3;
    /// <summary>
    /// The fill of this image shows progress towards a completed park. Its parent GameObject is the
    /// element that gets shown and hidden.
    /// </summary>
    public Image ParkBar;

    /// <summary>
    /// Level component taken from "MainCamera" in Start. It provides the point_objs length used as
    /// the collection target.
    /// </summary>
    private Level Lvl;


    /// <summary>
    /// The fixed xyz pattern set here overrides any values assigned in the inspector. Sensivity
    /// runs before the GetComponent assignment, so it uses whatever RCCV3 already holds from
    /// serialization.
    /// </summary>
    private void Start()
    {
        hited = true;
        // Indices 0 to 2 start true, and then each later index gets its own starting value. For
        // example, index 3 (used by level 11) and index 10 (level 22) start false, so their checks
        // stay off until a trigger sets them true.
        for (int i = 0; i < 3; i++)
        {
            xyz[i] = true;
        }
        xyz[3] = false;
        xyz[4] = true;
        xyz[5] = true;
        xyz[6] = false;
        xyz[7] = true;
        xyz[8] = false;
        xyz[9] = true;
        xyz[10] = false;
        xyz[11] = true;
        xyz[12] = true;
        xyz[13] = false;
        xyz[14] = true;
        xyz[15] = false;

        Sensivity();
        RCCV3 = GetComponent<RCC_CarControllerV3>();
        // Hides the bar's container until the car is stopped on the parking spot with every point
        // collected.
        ParkBar.transform.parent.gameObject.SetActive(false);

        // GameObject.Find matches by object name, so the scene object must be named exactly
        // "MainCamera".
        GameObject a = GameObject.Find("MainCamera");
        Lvl = a.GetComponent<Level>();

    }
    /// <summary>
    /// Runs the parking and road checks once per rendered frame, so the fill and drain amounts
    /// below scale with Time.deltaTime.
    /// </summary>
    private void Update()
    {
        gethited();
    }

    /// <summary>
    /// Does two independent things each frame: it advances or drains the park bar, and it applies
    /// the current level's off-road rule. The two parts share only the wheel-hit fields.
    /// </summary>
    private void gethited()
    {
        //hit point
        if ((int)RCCV3.speed == 0)
        {
            // All four wheels must report ground contact on colliders tagged "Parking", and hited
            // must still be set. The && chain stops at the first wheel without contact, so later
            // wheels are not queried in that frame.
            if (FrontLeftWheel.GetGroundHit(out WheelHitFL) && FrontRightWheel.GetGroundHit(out WheelHitFR) && RearLeftWheel.GetGroundHit(out WheelHitRL) && RearRightWheel.GetGroundHit(out WheelHitRR)
                && WheelHitFL.collider.gameObject.tag == "Parking" && WheelHitFR.collider.gameObject.tag == "Parking" && WheelHitRL.collider.gameObject.tag == "Parking" && WheelHitRR.collider.gameObject.tag == "Parking" && hited)
            {
                // The target is one less than the number of point objects. For example, with 5
                // point_objs the bar only starts once count reaches 4. If count is any other
                // value, nothing happens and the bar stays as it was.
                int a = Lvl.point_objs.Length;
                a = a - 1;

                if (count == a)
                {
                    // The speed test above truncates to int, so any speed strictly between -1 and
                    // 1 (for example 0.9 becomes 0) counts as stopped.
                    ParkBar.transform.parent.gameObject.SetActive(true);

                    if (ParkBar.fillAmount < 1)
                    {
                        // Adds 0.5 per second, so an empty bar fills in about 2 seconds of
                        // standing still. At 60 fps each frame adds about 0.0083.
                        ParkBar.fillAmount += Time.deltaTime * 0.5f;

                    }
                    else
                    {
                        // Clearing hited first stops this branch from running the game-over steps
                        // again in later frames while the car stays parked.
                        hited = false;
                        ParkBar.transform.parent.gameObject.SetActive(false);

                        // Sets PlayArea.GameOver, then calls GameOver.gameover and then
                        // PlayArea.levelUpValueSet, in that order, all on the "MainCamera" object.
                        GameObject levelFully = GameObject.Find("MainCamera");
                        levelFully.GetComponent<PlayArea>().GameOver = true;
                        GameOver go = levelFully.GetComponent<GameOver>();
                        go.gameover();
                        levelFully.GetComponent<PlayArea>().levelUpValueSet();
                    }

                }
            }
        }
        else
        {
            // Drains only 0.01 per second while the car moves, so a full bar takes about 100
            // seconds to empty. Partial progress therefore survives a brief move.
            if (ParkBar.fillAmount > 0)
            {
                ParkBar.fillAmount -= Time.deltaTime * 0.01f;
            }
            else
            {
                ParkBar.transform.parent.gameObject.SetActive(false);
            }

            // Re-arms the win sequence whenever the car is moving, including after a completed
            // park.
            hited = true;
        }

        //RoadBarrier Failed
        if (PlayerPrefs.GetInt("ParkingPlace") == 1 || PlayerPrefs.GetInt("ParkingPlace") == 5 || PlayerPrefs.GetInt("ParkingPlace") == 8 || PlayerPrefs.GetInt("ParkingPlace") == 12 ||
            PlayerPrefs.GetInt("ParkingPlace") == 16 || PlayerPrefs.GetInt("ParkingPlace") == 19 || PlayerPrefs.GetInt("ParkingPlace") == 20)
        {
            // Used for levels 1, 5, 8, 12, 16, 19 and 20. If all four wheels touch colliders
            // tagged "Road", the countdown is stopped. If any wheel has no ground contact, a
            // countdown is started. If all four touch ground but not all of it is Road, neither
            // happens.
            if (FrontLeftWheel.GetGroundHit(out WheelHitFL) && FrontRightWheel.GetGroundHit(out WheelHitFR) && RearLeftWheel.GetGroundHit(out WheelHitRL) && RearRightWheel.GetGroundHit(out WheelHitRR))
            {

                if (WheelHitFL.collider.gameObject.tag == "Road" && WheelHitFR.collider.gameObject.tag == "Road" && WheelHitRL.collider.gameObject.tag == "Road" && WheelHitRR.collider.gameObject.tag == "Road")
                {
                    roadtouch = true;
                    failed();
                }

            }
            else
            {
                // This branch runs every frame while a wheel is off the ground, so failed is
                // called and starts another countdown each of those frames.
                roadtouch = false;
                failed();
            }

        }
        else if (PlayerPrefs.GetInt("ParkingPlace") == 2)
        {
            // The level 2 rule applies only while xyz[1] is true. The "Level1" trigger clears it,
            // and after that the else branch only sets roadtouch and never calls failed. Any
            // countdown already running is therefore not stopped there.
            if (xyz[1])
            {
                if (FrontLeftWheel.GetGroundHit(out WheelHitFL) && FrontRightWheel.GetGroundHit(out WheelHitFR) && RearLeftWheel.GetGroundHit(out WheelHitRL) && RearRightWheel.GetGroundHit(out WheelHitRR))
                {

                    if (WheelHitFL.collider.gameObject.tag == "Road" && WheelHitFR.collider.gameObject.tag == "Road" && WheelHitRL.collider.gameObject.tag == "Road" && WheelHitRR.collider.gameObject.tag == "Road")
                    {
                        roadtouch = true;
                        failed();
                    }

                }
                else
                {
                    roadtouch = false;
                    failed();
                }
            }
            else
            {
                // Nothing reads roadtouch until the next call to failed, so setting it here only
                // affects the next branch that calls failed.
                roadtouch = true;
            }

        }
        else if (PlayerPrefs.GetInt("ParkingPlace") == 3)
        {
            if (xyz[0])
            {
                if (FrontLeftWheel.GetGroundHit(out WheelHitFL) && FrontRightWheel.GetGroundHit(out WheelHitFR) && RearLeftWheel.GetGroundHit(out WheelHitRL) && RearRightWheel.GetGroundHit(out WheelHitRR))
                {

                    if (WheelHitFL.collider.gameObject.tag == "Road" && WheelHitFR.collider.gameObject.tag == "Road" && WheelHitRL.collider.gameObject.tag == "Road" && WheelHitRR.collider.gameObject.tag == "Road")
                    {
                        roadtouch = true;
                        failed();
                    }

                }
                else
                {
                    roadtouch = false;
                    failed();
                }
            }
            else
            {
                roadtouch = true;
            }
        }
        else if (PlayerPrefs.GetInt("ParkingPlace") == 9)
        {
            if (xyz[2])
            {
                if (FrontLeftWheel.GetGroundHit(out WheelHitFL) && FrontRightWheel.GetGroundHit(out WheelHitFR) && RearLeftWheel.GetGroundHit(out WheelHitRL) && RearRightWheel.GetGroundHit(out WheelHitRR))
                {

                    if (WheelHitFL.collider.gameObject.tag == "Road" && WheelHitFR.collider.gameObject.tag == "Road" && WheelHitRL.collider.gameObject.tag == "Road" && WheelHitRR.collider.gameObject.tag == "Road")
                    {
                        roadtouch = true;
                        failed();
                    }
                }
                else
                {
                    roadtouch = false;
                    failed();
                }
            }
            else
            {
                roadtouch = true;
            }
        }
        else if (PlayerPrefs.GetInt("ParkingPlace") == 11)
        {
            if (xyz[3])
            {
                if (FrontLeftWheel.GetGroundHit(out WheelHitFL) && FrontRightWheel.GetGroundHit(out WheelHitFR) && RearLeftWheel.GetGroundHit(out WheelHitRL) && RearRightWheel.GetGroundHit(out WheelHitRR))
                {

                    if (WheelHitFL.collider.gameObject.tag == "Road" && WheelHitFR.collider.gameObject.tag == "Road" && WheelHitRL.collider.gameObject.tag == "Road" && WheelHitRR.collider.gameObject.tag == "Road")
                    {
                        roadtouch = true;
                        failed();
                    }
                }
                else
                {
                    roadtouch = false;
                    failed();
                }
            }
            else
            {
                roadtouch = true;
            }
        }
        else if (PlayerPrefs.GetInt("ParkingPlace") == 13)
        {
            if (xyz[4])
            {
                if (FrontLeftWheel.GetGroundHit(out WheelHitFL) && FrontRightWheel.GetGroundHit(out WheelHitFR) && RearLeftWheel.GetGroundHit(out WheelHitRL) && RearRightWheel.GetGroundHit(out WheelHitRR))
                {

                    if (WheelHitFL.collider.gameObject.tag == "Road" && WheelHitFR.collider.gameObject.tag == "Road" && WheelHitRL.collider.gameObject.tag == "Road" && WheelHitRR.collider.gameObject.tag == "Road")
                    {
                        roadtouch = true;
                        failed();
                    }
                }
                else
                {
                    roadtouch = false;
                    failed();
                }
            }
            else
            {
                roadtouch = true;
            }
        }
        else if (PlayerPrefs.GetInt("ParkingPlace") == 14)
        {
            // Level 14 checks xyz[15] here, while its collision rule checks xyz[5] first. The
            // "Level14" trigger sets xyz[15] true and the "Level141" trigger sets it false.
            if (xyz[15])
            {
                if (FrontLeftWheel.GetGroundHit(out WheelHitFL) && FrontRightWheel.GetGroundHit(out WheelHitFR) && RearLeftWheel.GetGroundHit(out WheelHitRL) && RearRightWheel.GetGroundHit(out WheelHitRR))
                {

                    if (WheelHitFL.collider.gameObject.tag == "Road" && WheelHitFR.collider.gameObject.tag == "Road" && WheelHitRL.collider.gameObject.tag == "Road" && WheelHitRR.collider.gameObject.tag == "Road")
                    {
                        roadtouch = true;
                        failed();
                    }
                }
                else
                {
                    roadtouch = false;
                    failed();
                }
            }
            else
            {
                roadtouch = true;
            }
        }
        else if (PlayerPrefs.GetInt("ParkingPlace") == 17)
        {
            if (xyz[7])
            {
                if (FrontLeftWheel.GetGroundHit(out WheelHitFL) && FrontRightWheel.GetGroundHit(out WheelHitFR) && RearLeftWheel.GetGroundHit(out WheelHitRL) && RearRightWheel.GetGroundHit(out WheelHitRR))
                {

                    if (WheelHitFL.collider.gameObject.tag == "Road" && WheelHitFR.collider.gameObject.tag == "Road" && WheelHitRL.collider.gameObject.tag == "Road" && WheelHitRR.collider.gameObject.tag == "Road")
                    {
                        roadtouch = true;
                        failed();
                    }
                }
                else
                {
                    roadtouch = false;
                    failed();
                }
            }
            else
            {
                roadtouch = true;
            }
        }
        else if (PlayerPrefs.GetInt("ParkingPlace") == 21)
        {
            if (xyz[9])
            {
                if (FrontLeftWheel.GetGroundHit(out WheelHitFL) && FrontRightWheel.GetGroundHit(out WheelHitFR) && RearLeftWheel.GetGroundHit(out WheelHitRL) && RearRightWheel.GetGroundHit(out WheelHitRR))
                {

                    if (WheelHitFL.collider.gameObject.tag == "Road" && WheelHitFR.collider.gameObject.tag == "Road" && WheelHitRL.collider.gameObject.tag == "Road" && WheelHitRR.collider.gameObject.tag == "Road")
                    {
                        roadtouch = true;
                        failed();
                    }
                }
                else
                {
                    roadtouch = false;
                    failed();
                }
            }
            else
            {
                roadtouch = true;
            }
        }
        else if (PlayerPrefs.GetInt("ParkingPlace") == 22)
        {
            if (xyz[10])
            {
                if (FrontLeftWheel.GetGroundHit(out WheelHitFL) && FrontRightWheel.GetGroundHit(out WheelHitFR) && RearLeftWheel.GetGroundHit(out WheelHitRL) && RearRightWheel.GetGroundHit(out WheelHitRR))
                {

                    if (WheelHitFL.collider.gameObject.tag == "Road" && WheelHitFR.collider.gameObject.tag == "Road" && WheelHitRL.collider.gameObject.tag == "Road" && WheelHitRR.collider.gameObject.tag == "Road")
                    {
                        roadtouch = true;
                        failed();
                    }
                }
                else
                {
                    roadtouch = false;
                    failed();
                }
            }
            else
            {
                roadtouch = true;
            }
        }
        else if (PlayerPrefs.GetInt("ParkingPlace") == 23)
        {
            if (xyz[11])
            {
                if (FrontLeftWheel.GetGroundHit(out WheelHitFL) && FrontRightWheel.GetGroundHit(out WheelHitFR) && RearLeftWheel.GetGroundHit(out WheelHitRL) && RearRightWheel.GetGroundHit(out WheelHitRR))
                {

                    if (WheelHitFL.collider.gameObject.tag == "Road" && WheelHitFR.collider.gameObject.tag == "Road" && WheelHitRL.collider.gameObject.tag == "Road" && WheelHitRR.collider.gameObject.tag == "Road")
                    {
                        roadtouch = true;
                        failed();
                    }
                }
                else
                {
                    roadtouch = false;
                    failed();
                }
            }
            else
            {
                roadtouch = true;
            }
        }
        else if (PlayerPrefs.GetInt("ParkingPlace") == 24)
        {
            if (xyz[12])
            {
                if (FrontLeftWheel.GetGroundHit(out WheelHitFL) && FrontRightWheel.GetGroundHit(out WheelHitFR) && RearLeftWheel.GetGroundHit(out WheelHitRL) && RearRightWheel.GetGroundHit(out WheelHitRR))
                {

                    if (WheelHitFL.collider.gameObject.tag == "Road" && WheelHitFR.collider.gameObject.tag == "Road" && WheelHitRL.collider.gameObject.tag == "Road" && WheelHitRR.collider.gameObject.tag == "Road")
                    {
                        roadtouch = true;
                        failed();
                    }
                }
                else
                {
                    roadtouch = false;
                    failed();
                }
            }
            else if (xyz[13])
            {
                // Reached for level 24 once xyz[12] has been cleared. It checks for the "Round"
                // tag instead of "Road". xyz[13] is set by the "Rt1" trigger and cleared by "Rt2".
                if (FrontLeftWheel.GetGroundHit(out WheelHitFL) && FrontRightWheel.GetGroundHit(out WheelHitFR) && RearLeftWheel.GetGroundHit(out WheelHitRL) && RearRightWheel.GetGroundHit(out WheelHitRR))
                {

                    if (WheelHitFL.collider.gameObject.tag == "Round" && WheelHitFR.collider.gameObject.tag == "Round" && WheelHitRL.collider.gameObject.tag == "Round" && WheelHitRR.collider.gameObject.tag == "Round")
                    {
                        roadtouch = true;
                        failed();
                    }
                }
                else
                {
                    roadtouch = false;
                    failed();
                }
            }
            else
            {
                // Unlike the single-flag levels, levels 24 and 25 call failed in their final else
                // as well, so with both flags false any running countdown is stopped.
                roadtouch = true;
                failed();
            }
        }
        else if (PlayerPrefs.GetInt("ParkingPlace") == 25)
        {
            // Level 25 mirrors level 24 but uses xyz[14] (cleared by the "Level1" trigger) and
            // xyz[15] (set by "Rt1", cleared by "Rt2").
            if (xyz[14])
            {
                if (FrontLeftWheel.GetGroundHit(out WheelHitFL) && FrontRightWheel.GetGroundHit(out WheelHitFR) && RearLeftWheel.GetGroundHit(out WheelHitRL) && RearRightWheel.GetGroundHit(out WheelHitRR))
                {

                    if (WheelHitFL.collider.gameObject.tag == "Road" && WheelHitFR.collider.gameObject.tag == "Road" && WheelHitRL.collider.gameObject.tag == "Road" && WheelHitRR.collider.gameObject.tag == "Road")
                    {
                        roadtouch = true;
                        failed();
                    }
                }
                else
                {
                    roadtouch = false;
                    failed();
                }
            }
            else if (xyz[15])
            {
                if (FrontLeftWheel.GetGroundHit(out WheelHitFL) && FrontRightWheel.GetGroundHit(out WheelHitFR) && RearLeftWheel.GetGroundHit(out WheelHitRL) && RearRightWheel.GetGroundHit(out WheelHitRR))
                {

                    if (WheelHitFL.collider.gameObject.tag == "Round" && WheelHitFR.collider.gameObject.tag == "Round" && WheelHitRL.collider.gameObject.tag == "Round" && WheelHitRR.collider.gameObject.tag == "Round")
                    {
                        roadtouch = true;
                        failed();
                    }
                }
                else
                {
                    roadtouch = false;
                    failed();
                }
            }
            else
            {
                roadtouch = true;
                failed();
            }
        }


    }

    /// <summary>
    /// Every fail condition in gethited goes through this method, which uses roadtouch to choose
    /// between starting and stopping the countdown.
    /// </summary>
    void failed()
    {
        if (roadtouch)
        {
            // Stopping by name ends the coroutines that were started with the string "failedlevel"
            // on this component. One return to full road contact therefore cancels all the
            // countdowns that were queued frame by frame.
            StopCoroutine("failedlevel");
        }
        else
        {
            // Each call starts a new instance. If any instance survives 10 seconds without a stop
            // call, the level fails.
            StartCoroutine("failedlevel");

        }
    }
    /// <summary>
    /// Waits 10 seconds, then calls PlayArea.LevelFailed on "MainCamera". The fail is only avoided
    /// if failed is called with roadtouch true before the wait ends.
    /// </summary>
    IEnumerator failedlevel()
    {
        yield return new WaitForSeconds(10f);
        GameObject a = GameObject.Find("MainCamera");
        PlayArea pa = a.GetComponent<PlayArea>();
        pa.LevelFailed();
        // Sits after LevelFailed and also stops the other instances of this coroutine, so the
        // countdowns queued in later frames do not each report another failure.
        StopCoroutine("failedlevel");
    }

    /// <summary>
    /// A collision with an object tagged "Stadium" fails any level. After that, only the branch for
    /// the current "ParkingPlace" runs, and its tags, often gated by xyz flags, decide whether
    /// touching a surface fails the level straight away.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        //stadium
        if (other.gameObject.tag == "Stadium")
        {
            GameObject a = GameObject.Find("MainCamera");
            PlayArea pa = a.GetComponent<PlayArea>();
            pa.LevelFailed();
        }

        //level-2 Ground
        if (PlayerPrefs.GetInt("ParkingPlace") == 2)
        {
            // For level 2, touching "Ground" fails the level only until the "Level1" trigger
            // clears xyz[1]. After that, Ground contact is allowed.
            if (xyz[1] && other.gameObject.tag == "Ground")
            {
                GameObject a = GameObject.Find("MainCamera");
                PlayArea pa = a.GetComponent<PlayArea>();
                pa.LevelFailed();
            }

        }
        //level 1 5 8 12 16 19 20
        else if (PlayerPrefs.GetInt("ParkingPlace") == 1 || PlayerPrefs.GetInt("ParkingPlace") == 5 || PlayerPrefs.GetInt("ParkingPlace") == 8 || PlayerPrefs.GetInt("ParkingPlace") == 12 ||
                PlayerPrefs.GetInt("ParkingPlace") == 16 || PlayerPrefs.GetInt("ParkingPlace") == 19 || PlayerPrefs.GetInt("ParkingPlace") == 20)
        {
            if (other.gameObject.tag == "Ground")
            {
                GameObject a = GameObject.Find("MainCamera");
                PlayArea pa = a.GetComponent<PlayArea>();
                pa.LevelFailed();
            }
        }
        //level-3 Ground
        else if (PlayerPrefs.GetInt("ParkingPlace") == 3)
        {
            if (xyz[0] && other.gameObject.tag == "Ground")
            {
                GameObject a = GameObject.Find("MainCamera");
                PlayArea pa = a.GetComponent<PlayArea>();
                pa.LevelFailed();
            }

        }

        //stand
        else if (PlayerPrefs.GetInt("ParkingPlace") == 4 || PlayerPrefs.GetInt("ParkingPlace") == 6 || PlayerPrefs.GetInt("ParkingPlace") == 10)
        {
            if (other.gameObject.tag == "hit")
            {
                GameObject a = GameObject.Find("MainCamera");
                PlayArea pa = a.GetComponent<PlayArea>();
                pa.LevelFailed();
            }


        }
        //level7
        else if (PlayerPrefs.GetInt("ParkingPlace") == 7)
        {
            if (other.gameObject.tag == "SideBar")
            {
                GameObject a = GameObject.Find("MainCamera");
                PlayArea pa = a.GetComponent<PlayArea>();
                pa.LevelFailed();
            }
        }
        //level-9 Ground
        else if (PlayerPrefs.GetInt("ParkingPlace") == 9)
        {
            if (xyz[2] && other.gameObject.tag == "Ground")
            {
                GameObject a = GameObject.Find("MainCamera");
                PlayArea pa = a.GetComponent<PlayArea>();
                pa.LevelFailed();
            }
        }

        //level-11 Ground
        else if (PlayerPrefs.GetInt("ParkingPlace") == 11)
        {
            if (xyz[3] && other.gameObject.tag == "Ground")
            {
                GameObject a = GameObject.Find("MainCamera");
                PlayArea pa = a.GetComponent<PlayArea>();
                pa.LevelFailed();
            }
        }
        //level-13 Ground
        else if (PlayerPrefs.GetInt("ParkingPlace") == 13)
        {
            if (xyz[4] && other.gameObject.tag == "Ground")
            {
                GameObject a = GameObject.Find("MainCamera");
                PlayArea pa = a.GetComponent<PlayArea>();
                pa.LevelFailed();
            }
        }
        //level14
        else if (PlayerPrefs.GetInt("ParkingPlace") == 14)
        {
            // Level 14 has two stages. While xyz[5] is true, objects tagged "hit" fail the level.
            // Once a "Level14" or "Level141" trigger clears xyz[5], "Ground" fails the level only
            // while xyz[15] is true.
            if (xyz[5])
            {
                if (other.gameObject.tag == "hit")
                {
                    GameObject a = GameObject.Find("MainCamera");
                    PlayArea pa = a.GetComponent<PlayArea>();
                    pa.LevelFailed();
                }
            }
            else if (xyz[15] && other.gameObject.tag == "Ground")
            {
                GameObject a = GameObject.Find("MainCamera");
                PlayArea pa = a.GetComponent<PlayArea>();
                pa.LevelFailed();
            }
        }
        //level-15 Ground
        else if (PlayerPrefs.GetInt("ParkingPlace") == 15)
        {
            if (xyz[6] && other.gameObject.tag == "Ground")
            {
                GameObject a = GameObject.Find("MainCamera");
                PlayArea pa = a.GetComponent<PlayArea>();
                pa.LevelFailed();
            }
        }
        //level-17 Ground
        else if (PlayerPrefs.GetInt("ParkingPlace") == 17)
        {
            if (xyz[7] && other.gameObject.tag == "Ground")
            {
                GameObject a = GameObject.Find("MainCamera");
                PlayArea pa = a.GetComponent<PlayArea>();
                pa.LevelFailed();
            }
        }
        //level18
        else if (PlayerPrefs.GetInt("ParkingPlace") == 18)
        {
            if (xyz[8] && other.gameObject.tag == "Ground")
            {
                GameObject a = GameObject.Find("MainCamera");
                PlayArea pa = a.GetComponent<PlayArea>();
                pa.LevelFailed();
            }
            // In level 18 these three checks are independent ifs, so the gated Ground rule,
            // "SideBar" and "cone" each fail the level on their own.
            if (other.gameObject.tag == "SideBar")
            {
                GameObject a = GameObject.Find("MainCamera");
                PlayArea pa = a.GetComponent<PlayArea>();
                pa.LevelFailed();
            }
            if (other.gameObject.tag == "cone")
            {
                GameObject a = GameObject.Find("MainCamera");
                PlayArea pa = a.GetComponent<PlayArea>();
                pa.LevelFailed();
            }


        }
        //level-21 Ground
        else if (PlayerPrefs.GetInt("ParkingPlace") == 21)
        {
            if (xyz[9] && other.gameObject.tag == "Ground")
            {
                GameObject a = GameObject.Find("MainCamera");
                PlayArea pa = a.GetComponent<PlayArea>();
                pa.LevelFailed();
            }
            if (other.gameObject.tag == "cone")
            {
                GameObject a = GameObject.Find("MainCamera");
                PlayArea pa = a.GetComponent<PlayArea>();
                pa.LevelFailed();
            }


        }
        //level22
        else if (PlayerPrefs.GetInt("ParkingPlace") == 22)
        {
            // xyz[10] starts false, so level 22 first fails on "hit" objects. After the "Level22"
            // trigger sets the flag, it fails on "Ground" instead. "cone" fails the level in both
            // stages.
            if (xyz[10])
            {
                if (other.gameObject.tag == "Ground")
                {
                    GameObject a = GameObject.Find("MainCamera");
                    PlayArea pa = a.GetComponent<PlayArea>();
                    pa.LevelFailed();
                }
            }
            else
            {
                if (other.gameObject.tag == "hit")
                {
                    GameObject a = GameObject.Find("MainCamera");
                    PlayArea pa = a.GetComponent<PlayArea>();
                    pa.LevelFailed();
                }
            }
            if (other.gameObject.tag == "cone")
            {
                GameObject a = GameObject.Find("MainCamera");
                PlayArea pa = a.GetComponent<PlayArea>();
                pa.LevelFailed();
            }


        }
        //level-23 Ground
        else if (PlayerPrefs.GetInt("ParkingPlace") == 23)
        {
            if (xyz[11])
            {
                if (other.gameObject.tag == "Ground")
                {
                    GameObject a = GameObject.Find("MainCamera");
                    PlayArea pa = a.GetComponent<PlayArea>();
                    pa.LevelFailed();
                }
            }
            else
            {
                // For level 23, "Bump" fails the level only after the "Level1" trigger has cleared
                // xyz[11]. Before that, "Ground" is the failing tag.
                if (other.gameObject.tag == "Bump")
                {
                    GameObject a = GameObject.Find("MainCamera");
                    PlayArea pa = a.GetComponent<PlayArea>();
                    pa.LevelFailed();
                }
            }
        }
        //level24
        else if (PlayerPrefs.GetInt("ParkingPlace") == 24)
        {
            // Level 24 fails on "SideBar" and "cone" whatever its stage flags hold.
            if (other.gameObject.tag == "SideBar")
            {
                GameObject a = GameObject.Find("MainCamera");
                PlayArea pa = a.GetComponent<PlayArea>();
                pa.LevelFailed();
            }
            if (other.gameObject.tag == "cone")
            {
                GameObject a = GameObject.Find("MainCamera");
                PlayArea pa = a.GetComponent<PlayArea>();
                pa.LevelFailed();
            }
        }
        //level-25 Ground
        else if (PlayerPrefs.GetInt("ParkingPlace") == 25)
        {
            if (xyz[14] && other.gameObject.tag == "Ground")
            {
                GameObject a = GameObject.Find("MainCamera");
                PlayArea pa = a.GetComponent<PlayArea>();
                pa.LevelFailed();
            }
        }
    }

    /// <summary>
    /// The point-collection block and the per-level block below are separate ifs, so a single
    /// trigger can be checked by both. Only the level branch matching "ParkingPlace" then changes
    /// xyz or the car settings.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Particle")
        {
            // The point sound plays for any stored "soundImage" value other than 1, including the
            // default of 0 when the key is missing.
            int SoundOn = PlayerPrefs.GetInt("soundImage");
            if (SoundOn != 1)
            {
                GameObject a = GameObject.Find("forSound");
                BGSound bg = a.GetComponent<BGSound>();
                bg.PointCollect();
            }
            // Destroying the collected trigger object prevents it from being entered and counted
            // again.
            Destroy(other.gameObject);
            count++;
            GameObject pa = GameObject.Find("MainCamera");
            PlayArea play = pa.GetComponent<PlayArea>();
            // The "00" format pads to two digits, so a count of 7 shows as "07" and a count of 12
            // shows as "12".
            play.CollectedPoints.text = count.ToString("00");
            play.CheckPointCollected.Play("pointbar");

            // Tells the Level component to advance its point display after each collection.
            Level a_level = pa.GetComponent<Level>();
            a_level.ShowNextPoint();

        }

        //Level2

        if (PlayerPrefs.GetInt("ParkingPlace") == 2)
        {
            if (other.gameObject.tag == "Level1")
            {
                xyz[1] = false;
            }
        }
        //level-3  Level3
        else if (PlayerPrefs.GetInt("ParkingPlace") == 3)
        {
            if (other.gameObject.tag == "Level3")
            {
                xyz[0] = false;
            }
        }
        //level-9  Level9
        else if (PlayerPrefs.GetInt("ParkingPlace") == 9)
        {
            if (other.gameObject.tag == "Level9")
            {
                xyz[2] = false;
            }
        }
        //level-11 Level11
        else if (PlayerPrefs.GetInt("ParkingPlace") == 11)
        {
            if (other.gameObject.tag == "Level11")
            {
                // In level 11 the trigger switches xyz[3] on, enabling the Road and Ground rules
                // that start disabled.
                xyz[3] = true;
            }
        }
        //level13
        else if (PlayerPrefs.GetInt("ParkingPlace") == 13)
        {
            if (other.gameObject.tag == "Level13")
            {
                xyz[4] = false;
            }
        }
        //level14
        else if (PlayerPrefs.GetInt("ParkingPlace") == 14)
        {
            if (other.gameObject.tag == "Level14")
            {
                // Both level 14 triggers clear the "hit" stage. "Level14" enables the Ground and
                // Road stage, while "Level141" turns it off.
                xyz[5] = false;
                xyz[15] = true;
            }
            else if (other.gameObject.tag == "Level141")
            {
                xyz[5] = false;
                xyz[15] = false;
            }
        }
        //level-15 Level15
        else if (PlayerPrefs.GetInt("ParkingPlace") == 15)
        {
            if (other.gameObject.tag == "Level15")
            {
                xyz[6] = true;
            }
            else if (other.gameObject.tag == "Level151")
            {
                xyz[6] = false;
            }
        }
        //level-17 Level17
        else if (PlayerPrefs.GetInt("ParkingPlace") == 17)
        {
            if (other.gameObject.tag == "Level17")
            {
                xyz[7] = false;
            }
        }
        //level18
        else if (PlayerPrefs.GetInt("ParkingPlace") == 18)
        {
            // Level 18 reuses the "Level14" and "Level141" tags to switch its Ground rule on and
            // off through xyz[8].
            if (other.gameObject.tag == "Level14")
            {
                xyz[8] = true;
            }
            else if (other.gameObject.tag == "Level141")
            {
                xyz[8] = false;
            }
        }
        //level-21 Level21
        else if (PlayerPrefs.GetInt("ParkingPlace") == 21)
        {
            if (other.gameObject.tag == "Level21")
            {
                xyz[9] = false;
            }
        }
        //level22
        else if (PlayerPrefs.GetInt("ParkingPlace") == 22)
        {
            if (other.gameObject.tag == "Level22")
            {
                xyz[10] = true;
            }

        }
        //level-23 Level23
        else if (PlayerPrefs.GetInt("ParkingPlace") == 23)
        {
            if (other.gameObject.tag == "Level1")
            {
                xyz[11] = false;
            }
        }
        //level24
        else if (PlayerPrefs.GetInt("ParkingPlace") == 24)
        {
            // Entering a "HighSpeed" trigger in level 24 sets engine torque, top speed and brake
            // torque directly on the controller. Nothing in this class restores the earlier
            // values.
            if (other.gameObject.tag == "HighSpeed")
            {
                RCCV3.engineTorque = 2500;
                RCCV3.maxspeed = 120;
                RCCV3.brakeTorque = 3000;
            }
            // Checked separately from the HighSpeed test, so the same trigger can change car
            // settings and also step the xyz[12] and xyz[13] stages.
            if (other.gameObject.tag == "Level14")
            {
                xyz[12] = false;
            }
            else if (other.gameObject.tag == "Rt1")
            {
                xyz[13] = true;
            }
            else if (other.gameObject.tag == "Rt2")
            {
                xyz[13] = false;
            }
        }
        //level-25 Level25
        else if (PlayerPrefs.GetInt("ParkingPlace") == 25)
        {
            if (other.gameObject.tag == "Level1")
            {
                xyz[14] = false;
            }
            else if (other.gameObject.tag == "Rt1")
            {
                xyz[15] = true;
            }
            else if (other.gameObject.tag == "Rt2")
            {
                xyz[15] = false;
            }
        }

    }
    /// <summary>
    /// Maps the stored "Sensivity" value 0 to 6 to a steer angle of 25, 26, 27, 28, 30, 32 or 33.
    /// For example, 4 gives 30. A missing key reads as 0, which gives 25. Any value outside 0 to 6
    /// leaves steerAngle as it was.
    /// </summary>
    public void Sensivity()
    {
        if (PlayerPrefs.GetInt("Sensivity") == 0)
        {
            RCCV3.steerAngle = 25;
        }
        else if (PlayerPrefs.GetInt("Sensivity") == 1)
        {
            RCCV3.steerAngle = 26;
        }
        else if (PlayerPrefs.GetInt("Sensivity") == 2)
        {
            RCCV3.steerAngle = 27;
        }
        else if (PlayerPrefs.GetInt("Sensivity") == 3)
        {
            RCCV3.steerAngle = 28;
        }
        else if (PlayerPrefs.GetInt("Sensivity") == 4)
        {
            RCCV3.steerAngle = 30;
        }
        else if (PlayerPrefs.GetInt("Sensivity") == 5)
        {
            RCCV3.steerAngle = 32;
        }
        else if (PlayerPrefs.GetInt("Sensivity") == 6)
        {
            RCCV3.steerAngle = 33;
        }
    }
    /// <summary>
    /// Applies 25000 brake torque directly to all four wheel colliders. Nothing in this class
    /// lowers it again, so the wheels stay braked until other code changes it.
    /// </summary>
    public void breakCar()
    {
        RearLeftWheel.brakeTorque = 25000;
        RearRightWheel.brakeTorque = 25000;
        FrontLeftWheel.brakeTorque = 25000;
        FrontRightWheel.brakeTorque = 25000;
    }
}
