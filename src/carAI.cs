/*
 * Drives one traffic car along a three-lane road. FixedUpdate moves it forward along its local z
 * at a speed that Update picks each frame. Update also probes ahead with a 30-unit raycast and,
 * when something is in the way, checks the neighbouring lanes with 1-unit side rays, then sets a
 * new lane x for the car to glide toward. A lane change sets clearWay false, so no new decision is
 * made until clearWayTrue runs, either from Invoke 4 s later or once x reaches the target exactly.
 * Cars left more than 10 units behind the object named FemaleSkaterWithBoardCustom are
 * deactivated.
 */
using UnityEngine;

public class carAI : MonoBehaviour {
    //next to carU in prefab is Indicator that take to know which way the car is turning
    public GameObject leftIndigator, rightIndigator;
    //Raycast hit to check the motion of car
    RaycastHit hit;

    /// <summary>
    /// Set once the rounded target x differs from the rounded current x. While it is set, and
    /// isRotateable holds, the sideways glide runs. Only clearWayTrue clears it.
    /// </summary>
    bool isCheckable = false;
    //car spped
    int speed = 2;
    //next target to go
    float targetPosition = 1f;
    //3 opsitions car can be move horizental
    float[] roadPositionX = new float[] {-3.3f,-2.15f,-1f};

    int speedDivider = 2;
    /// <summary>
    /// Static, so it is shared by every car: while it is false, no car glides sideways or makes a
    /// new lane decision, though all keep driving forward.
    /// </summary>
    public static bool isRotateable = true;
    /// <summary>
    /// True while the car may pick a new lane. A lane change sets it false and clearWayTrue sets it
    /// back, so new decisions wait for that call.
    /// </summary>
    bool clearWay = true;

    /// <summary>
    /// Indicators light only when the car is closer than this many units to the object named
    /// FemaleSkaterWithBoardCustom.
    /// </summary>
    int flayerShowDistance = 60;

    /// <summary>
    /// False forces speed to 0 each frame and stops the sideways glide. The blocked branches below
    /// set it false.
    /// </summary>
    bool isMoveable = true;

    int layermasked = 1<<9;

    /// <summary>
    /// Starting with the target at the spawn x keeps the car in its lane until an obstacle picks a
    /// new one.
    /// </summary>
    void Start () {
        targetPosition = (transform.position.x);
    }

    /// <summary>
    /// Reopens lane decisions. Clearing isCheckable as well stops the glide until the rounded
    /// target and position differ again.
    /// </summary>
    void clearWayTrue()
    {
        clearWay = true;
        isCheckable = false;
    }

    /// <summary>
    /// Scheduled by Invoke after a lane change. Each indicator is null-checked, so either one may
    /// be left unassigned.
    /// </summary>
    void stopIndicators()
    {
        if (leftIndigator)
            leftIndigator.SetActive(false);
        if (rightIndigator)
            rightIndigator.SetActive(false);
    }

    /// <summary>
    /// Each frame this picks the speed, runs the sideways glide, runs the obstacle check and then
    /// the behind-skater cleanup, in that order. FixedUpdate applies the chosen speed.
    /// </summary>
    void Update () {

        if (isMoveable)
        {
            // Reads the shared PowerUps instance, so a PowerUps object must have run Start before
            // any car updates. Slow traffic halves the speed from 10 to 5 units per second.
            if (!PowerUps.instance.getSlowTraficStatus())
                speed = 10;
            else
                speed = 5;
        }
        else
        {
            // Speed is recomputed every frame, so it is isMoveable, not the speed = 0 lines below,
            // that keeps a blocked car still on later frames.
            speed = 0;
        }

        

        //to check move forward of car is taking place
        if (Mathf.Round(targetPosition) != Mathf.Round(transform.position.x))
        {
            // Because rounded values are compared, the glide starts only when the target is a
            // different whole-number lane. For example, a target of -1 from x = -2.15 compares -1
            // with -2.
            isCheckable = true;
        }
        //if forward move of car is tookplace than check and next move position
        if (isCheckable && isRotateable)
        {
            //if target position not equal and it is moveable 
            if (targetPosition != transform.position.x && isMoveable)
            {
                // Each frame moves a Time.deltaTime share of the remaining gap, so the car eases
                // in. At 60 fps it covers about 1/60 of the distance per frame and slows as it
                // nears the target.
                transform.position = new Vector3(Mathf.Lerp(transform.position.x, targetPosition, Time.deltaTime * 1f), transform.position.y, transform.position.z);
            }
            //if target is equal to position then move forward is done than check if again check is move is true
            else if (targetPosition == transform.position.x && isMoveable)
            {
                // Once x lands exactly on the target, lane decisions reopen without waiting for
                // the Invoke.
                clearWayTrue();
            }
        }

        // Local forward, so the probe follows the car's own heading.
        Vector3 fwd = transform.TransformDirection(Vector3.forward);
        
        //check up to 30 fit
        if (Physics.Raycast(transform.position, fwd, out hit, 30) && clearWay && isRotateable)
        {
            // Outside level index 1, only colliders tagged Hurdle trigger a lane change. At index
            // 1, any hit within 30 units does.
            if (GameControllerNew.levelIndex != 1) {
                if (hit.collider.gameObject.tag == "Hurdle")
                {
                    // Lanes are told apart by rounding x: the lane values -3.3, -2.15 and -1 round
                    // to -3, -2 and -1, so a car at x = -2.4 counts as the middle lane. gt runs
                    // from 0 to 9, so an even value, which comes up half the time, tries the right
                    // side first.
                    int gt = Random.Range(0, 10);
                    //if car on center pick a side at random
                    if (Mathf.Round(transform.position.x) == Mathf.Round(roadPositionX[1]))
                    {
                        if (gt % 2 == 0)
                        {
                            //check there is something right or not
                            Vector3 fwdr = transform.TransformDirection(Vector3.right);
                            // The side probes are 1 unit long and hit any collider. If both sides
                            // are blocked in the middle lane, the car stops until a side clears.
                            if (Physics.Raycast(transform.position, fwdr, 1f))
                            {
                                //check there if someting left as well
                                Vector3 fwdl = transform.TransformDirection(Vector3.left);
                                if (Physics.Raycast(transform.position, fwdl, 1f))
                                {
                                    // clearWay is left true here, so the forward probe and both
                                    // side checks repeat on every frame while the car is stopped.
                                    speed = 0;
                                    isMoveable = false;
                                }
                                else
                                {
                                    speedDivider = Random.Range(2, 3);
                                    // The right side is blocked, so the car heads for
                                    // roadPositionX[0], the lane on its local left.
                                    // roadPositionX[2] lies on the local right.
                                    targetPosition = roadPositionX[0];
                                    clearWay = false;
                                    isMoveable = true;
                                    // The indicator lights only if the object named
                                    // FemaleSkaterWithBoardCustom exists and is closer than
                                    // flayerShowDistance. Otherwise the lane change happens
                                    // without one.
                                    if (GameObject.Find("FemaleSkaterWithBoardCustom") && Vector3.Distance(GameObject.Find("FemaleSkaterWithBoardCustom").transform.position, transform.position) < flayerShowDistance)
                                        if (leftIndigator)
                                            leftIndigator.SetActive(true);
                                    // Both timers run 4 s, so lane decisions reopen and the
                                    // indicators go off together, even if the glide has not
                                    // finished.
                                    Invoke("clearWayTrue", 4);
                                    Invoke("stopIndicators", 4);
                                }
                            }
                            else
                            {
                                speedDivider = Random.Range(2, 3);
                                targetPosition = roadPositionX[2];
                                isMoveable = true;
                                clearWay = false;
                                if (GameObject.Find("FemaleSkaterWithBoardCustom") && Vector3.Distance(GameObject.Find("FemaleSkaterWithBoardCustom").transform.position, transform.position) < flayerShowDistance)
                                    if (rightIndigator)
                                        rightIndigator.SetActive(true);
                                Invoke("clearWayTrue", 4);
                                Invoke("stopIndicators", 4);
                            }
                        }
                        else
                        {
                            //check there is something left or not
                            Vector3 fwdl = transform.TransformDirection(Vector3.left);
                            if (Physics.Raycast(transform.position, fwdl, 1f))
                            {
                                //check there if someting right as well
                                Vector3 fwdr = transform.TransformDirection(Vector3.right);
                                if (Physics.Raycast(transform.position, fwdr, 1f))
                                {
                                    speed = 0;
                                    isMoveable = false;
                                }
                                else
                                {
                                    speedDivider = Random.Range(2, 3);
                                    targetPosition = roadPositionX[2];
                                    isMoveable = true;
                                    clearWay = false;
                                    if (GameObject.Find("FemaleSkaterWithBoardCustom") && Vector3.Distance(GameObject.Find("FemaleSkaterWithBoardCustom").transform.position, transform.position) < flayerShowDistance)
                                        if (rightIndigator)
                                            rightIndigator.SetActive(true);
                                    Invoke("clearWayTrue", 4);
                                    Invoke("stopIndicators", 4);
                                }
                            }
                            else
                            {
                                speedDivider = Random.Range(2, 3);
                                targetPosition = roadPositionX[0];
                                isMoveable = true;
                                clearWay = false;
                                if (GameObject.Find("FemaleSkaterWithBoardCustom") && Vector3.Distance(GameObject.Find("FemaleSkaterWithBoardCustom").transform.position, transform.position) < flayerShowDistance)
                                    if (leftIndigator)
                                        leftIndigator.SetActive(true);
                                Invoke("clearWayTrue", 4);
                                Invoke("stopIndicators", 4);
                            }
                        }
                    }
                    else if (Mathf.Round(transform.position.x) == Mathf.Round(roadPositionX[0]))
                    {
                        // From the left lane the only move is to the middle, so only the right
                        // side is probed.
                        Vector3 fwdr = transform.TransformDirection(Vector3.right);
                        //if something right than exit
                        if (Physics.Raycast(transform.position, fwdr, 1f))
                        {
                            // Unlike a car in the middle lane, a blocked left-lane car does not
                            // try the other side. It stops and rechecks on later frames.
                            speed = 0;
                            isMoveable = false;
                        }
                        else
                        {
                            targetPosition = roadPositionX[1];
                            clearWay = false;
                            speedDivider = Random.Range(2, 3);
                            isMoveable = true;
                            if (GameObject.Find("FemaleSkaterWithBoardCustom") && Vector3.Distance(GameObject.Find("FemaleSkaterWithBoardCustom").transform.position, transform.position) < flayerShowDistance)
                                if (rightIndigator)
                                    rightIndigator.SetActive(true);
                            Invoke("clearWayTrue", 4);
                            Invoke("stopIndicators", 4);
                        }
                    }
                    else if (Mathf.Round(transform.position.x) == Mathf.Round(roadPositionX[2]))
                    {
                        // From the right lane the only move is to the middle. This probe also
                        // overwrites hit.
                        Vector3 fwdl = transform.TransformDirection(Vector3.left);
                        //if something left than exit
                        if (Physics.Raycast(transform.position, fwdl, out hit, 1f))
                        {
                            speed = 0;
                            isMoveable = false;
                        }
                        else
                        {
                            targetPosition = roadPositionX[1];
                            clearWay = false;
                            speedDivider = Random.Range(2, 3);
                            isMoveable = true;
                            if (GameObject.Find("FemaleSkaterWithBoardCustom") && Vector3.Distance(GameObject.Find("FemaleSkaterWithBoardCustom").transform.position, transform.position) < flayerShowDistance)
                                if (leftIndigator)
                                    leftIndigator.SetActive(true);
                            Invoke("clearWayTrue", 4);
                            Invoke("stopIndicators", 4);
                        }
                    }
                }
            }
            //level 2
            else if (GameControllerNew.levelIndex == 1) {
                // Same lane logic as above, but a blocked car stops for a fixed time instead of
                // waiting for a side to clear.
                if (Mathf.Round(transform.position.x) == Mathf.Round(roadPositionX[1]))
                {
                    int gt = Random.Range(0, 10);
                    if (gt % 2 == 0)
                    {
                        //check there is something right or not
                        Vector3 fwdr = transform.TransformDirection(Vector3.right);
                        if (Physics.Raycast(transform.position, fwdr, 1f))
                        {
                            //check there if someting left as well
                            Vector3 fwdl = transform.TransformDirection(Vector3.left);
                            if (Physics.Raycast(transform.position, fwdl, 1f))
                            {
                                speedDivider = 10;
                                isMoveable = false;
                                // isMoveableTrue restores movement after 4 s. clearWay stays true,
                                // so the obstacle is checked again on the following frames.
                                Invoke("isMoveableTrue", 4);
                            }
                            else
                            {
                                speedDivider = Random.Range(2, 3);
                                targetPosition = roadPositionX[0];
                                clearWay = false;
                                if (GameObject.Find("FemaleSkaterWithBoardCustom") && Vector3.Distance(GameObject.Find("FemaleSkaterWithBoardCustom").transform.position, transform.position) < flayerShowDistance)
                                    if (leftIndigator)
                                        leftIndigator.SetActive(true);
                                Invoke("clearWayTrue", 4);
                                // At this level the indicators switch off after 2 s, while lane
                                // decisions still wait 4 s.
                                Invoke("stopIndicators", 2);
                            }
                        }
                        else
                        {
                            speedDivider = Random.Range(2, 3);
                            targetPosition = roadPositionX[2];
                            clearWay = false;
                            if (GameObject.Find("FemaleSkaterWithBoardCustom") && Vector3.Distance(GameObject.Find("FemaleSkaterWithBoardCustom").transform.position, transform.position) < flayerShowDistance)
                                if (rightIndigator)
                                    rightIndigator.SetActive(true);
                            Invoke("clearWayTrue", 4);
                            Invoke("stopIndicators", 2);
                        }
                    }
                    else
                    {
                        //check there is something left or not
                        Vector3 fwdl = transform.TransformDirection(Vector3.left);
                        if (Physics.Raycast(transform.position, fwdl, 1f))
                        {
                            //check there if someting right as well
                            Vector3 fwdr = transform.TransformDirection(Vector3.right);
                            if (Physics.Raycast(transform.position, fwdr, 1f))
                            {
                                speedDivider = 10;
                                isMoveable = false;
                                Invoke("isMoveableTrue", 4);
                            }
                            else
                            {
                                speedDivider = Random.Range(2, 3);
                                targetPosition = roadPositionX[2];
                                clearWay = false;
                                if (GameObject.Find("FemaleSkaterWithBoardCustom") && Vector3.Distance(GameObject.Find("FemaleSkaterWithBoardCustom").transform.position, transform.position) < flayerShowDistance)
                                    if (rightIndigator)
                                        rightIndigator.SetActive(true);
                                Invoke("clearWayTrue", 4);
                                Invoke("stopIndicators", 2);
                            }
                        }
                        else
                        {
                            speedDivider = Random.Range(2, 3);
                            targetPosition = roadPositionX[0];
                            clearWay = false;
                            if (GameObject.Find("FemaleSkaterWithBoardCustom") && Vector3.Distance(GameObject.Find("FemaleSkaterWithBoardCustom").transform.position, transform.position) < flayerShowDistance)
                                if (leftIndigator)
                                    leftIndigator.SetActive(true);
                            Invoke("clearWayTrue", 4);
                            Invoke("stopIndicators", 2);
                        }
                    }
                }
                else if (Mathf.Round(transform.position.x) == Mathf.Round(roadPositionX[0]))
                {
                    Vector3 fwdr = transform.TransformDirection(Vector3.right);
                    //if something right than exit
                    if (Physics.Raycast(transform.position, fwdr, 1f))
                    {
                        speedDivider = 10;
                        isMoveable = false;
                        Invoke("isMoveableTrue", 4);
                    }
                    else
                    {
                        targetPosition = roadPositionX[1];
                        clearWay = false;
                        speedDivider = Random.Range(2, 3);
                        if (GameObject.Find("FemaleSkaterWithBoardCustom") && Vector3.Distance(GameObject.Find("FemaleSkaterWithBoardCustom").transform.position, transform.position) < flayerShowDistance)
                            if (rightIndigator)
                                rightIndigator.SetActive(true);
                        Invoke("clearWayTrue", 4);
                        Invoke("stopIndicators", 2);
                    }
                }
            else if (Mathf.Round(transform.position.x) == Mathf.Round(roadPositionX[2]))
            {
                Vector3 fwdl = transform.TransformDirection(Vector3.left);
                //if something left than exit
                if (Physics.Raycast(transform.position, fwdl, out hit, 1f))
                {
                    speedDivider = 10;
                    isMoveable = false;
                    Invoke("isMoveableTrue", 4);
                }
                else
                {
                    targetPosition = roadPositionX[1];
                    clearWay = false;
                    speedDivider = Random.Range(2, 3);
                    if (GameObject.Find("FemaleSkaterWithBoardCustom") && Vector3.Distance(GameObject.Find("FemaleSkaterWithBoardCustom").transform.position, transform.position) < flayerShowDistance)
                        if (leftIndigator)
                            leftIndigator.SetActive(true);
                    Invoke("clearWayTrue", 4);
                    Invoke("stopIndicators", 2);
                }
            }
        }

        }


        //destroy car if it crosses skater by 10 fit
        if (GameObject.Find("FemaleSkaterWithBoardCustom"))
        {
            // The car is deactivated once it is more than 10 units behind. For example, a skater
            // at z 50 and a car at z 39 give 40 > 39.
            if (GameObject.Find("FemaleSkaterWithBoardCustom").transform.position.z - 10 > transform.position.z)
            {
                destroySelf();
            }
        }
	}

    

    //progressing mechanism
    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so speed is in units per
        // second: a speed of 10 moves the car 10 units each second along its local forward.
        transform.Translate(Vector3.forward * Time.deltaTime * speed);
    }

    /// <summary>
    /// Called by Invoke 4 s after a car at level index 1 finds its way blocked.
    /// </summary>
    void isMoveableTrue()
    {
        isMoveable = true;
    }

    void destroySelf()
    {
        // SetActive(false) leaves the object in the scene rather than destroying it.
        gameObject.SetActive(false);
    }
}
