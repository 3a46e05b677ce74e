using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Timed power-up controller. Each power-up owns a flag, an effect object and a countdown slider.
/// Activating one fills its slider to maxValue and raises noOfPowerUpsGet. Update drains every
/// active slider by real seconds and turns the power-up off when its slider reaches zero or is
/// hidden.
/// </summary>
public class PowerUps : MonoBehaviour {

    /// <summary>
    /// The flags are static, so they carry across scene reloads together with noOfPowerUpsGet
    /// while the instance fields are reset. A flag left true from a previous run is cleared the
    /// first time its slider is found inactive, and that also decrements noOfPowerUpsGet.
    /// </summary>
    static bool isMagnetActivate = false;
    static bool isDoubleCoinActivate = false;
    static bool isBoostActivate = false;
    static bool isJumpActivate = false;
    public static bool isShieldActivate = false;
    static bool isSlowTrafic = false;
    static bool isCameraChange = false;
    static bool isReduceSpeed = false;
    static bool isRotate = false;

    /// <summary>
    /// Spare board count mirrored from the "lifeskater" PlayerPrefs key. Every change writes the
    /// key first and then reads this back from it, so the two never disagree.
    /// </summary>
    public static int NoOfSkateBoard = 0;

    /// <summary>
    /// Set in Start, so other scripts such as carAI must not read it before this component's Start
    /// has run.
    /// </summary>
    public static PowerUps instance;

    //main PowerUps effect object
    public GameObject magnetEffect;
    public GameObject doubleCoinEffect;
    public GameObject boostEffect;
    public GameObject shieldEffect;
    public GameObject jumpEffect;

    //Camera Things
    public Transform cameraNormalPosition;
    Transform cameraTransform;
    public Camera camera;

    //slider object
    public GameObject slider_Magnet;
    public GameObject slider_DoubleCoin;
    public GameObject slider_Boost;
    public GameObject slider_Jump;
    public GameObject slider_Shield;
    public GameObject slider_Trafic;
    public GameObject slider_Camera;
    public GameObject slider_ReduceSpeed;

 

    public GameObject diamond;
    public GameObject cameraSwitchBtn,reduceSpeedSwitchBtn;
    public GameObject magnetHand;

    public Transform[] cameraPositions;

    //camera 
    private int cameraIndex;

    //SOUND
    public AudioClip magetSound, doubleCoinSound, boostSound, jumpSound, shieldSound, traficSlowSound, camChangeSound,skateBoardSound;

    /// <summary>
    /// On a fresh install GetInt returns 0 for "frsttimegame", so the player is granted 2 boards
    /// exactly once. After that the saved count is kept, even when it is 0.
    /// </summary>
    private void Start()
    {
        instance = this;
        cameraTransform = cameraNormalPosition;
        //if it is the first time game is launch to this device than set lifeskator display to 2
        if(PlayerPrefs.GetInt("frsttimegame") == 0)
        {
            PlayerPrefs.SetInt("lifeskater", 2);
            PlayerPrefs.SetInt("frsttimegame", 1);
        }
        NoOfSkateBoard = PlayerPrefs.GetInt("lifeskater");



    }
    /// <summary>
    /// Count of timed power-ups now running. Every activate of one not yet running adds 1 and every
    /// deactivate takes 1, so the camera returns to normal only when the activate and deactivate
    /// calls match.
    /// </summary>
    public static int noOfPowerUpsGet = 0;
    void Update()
    {

        print("getShieldStatus: "+getShieldStatus());



        // While shieldTempEnable is true this starts a new blink coroutine every frame. The
        // coroutine clears the flag about 2.2 s later, and because it is still set at that moment
        // the shield is kept on instead of removed.
        if(shieldTempEnable)
        {
            if (!isShieldActivate)
                noOfPowerUpsGet++;
            isShieldActivate = true;
            shieldEffect.SetActive(true);
            StartCoroutine("ShieldDeactivateStart", 1f);
        }

        //camera move to random position
        if (camera.gameObject.activeInHierarchy)
        {
            // Exponential ease toward the chosen camera anchor. At 60 fps each axis covers about
            // 5/60 ≈ 8% of the remaining gap per frame, so the camera is roughly 90% there after
            // half a second.
            camera.transform.position = new Vector3(Mathf.Lerp(camera.transform.position.x, cameraTransform.position.x, Time.deltaTime * 5f), Mathf.Lerp(camera.transform.position.y, cameraTransform.position.y, Time.deltaTime * 5f), Mathf.Lerp(camera.transform.position.z, cameraTransform.position.z, Time.deltaTime * 5f));
            camera.transform.rotation = Quaternion.Slerp(camera.transform.rotation, cameraTransform.rotation, Time.deltaTime * 5f);
        }

        //-------------------------Double coin------------------------------------
        if(slider_DoubleCoin.activeSelf && slider_DoubleCoin.GetComponent<Slider>().value > 0)
        {
            slider_DoubleCoin.GetComponent<Slider>().value -= Time.deltaTime;
        }
        else
        {
            if (isDoubleCoinActivate)
                DoubleCoinDeactivate();
        }

        //-------------------------Boost------------------------------------
        if (slider_Boost.activeSelf && slider_Boost.GetComponent<Slider>().value > 0)
        {
            slider_Boost.GetComponent<Slider>().value -= Time.deltaTime;
        }
        else
        {
            // While the mission-complete boost is active the boost is never turned off here, so
            // movingSpeed stays at whatever it was before.
            if (isBoostActivate && !isMissionComp)
                BoostDeactivate();
        }

        //-------------------------Jump------------------------------------
        if (slider_Jump.activeSelf && slider_Jump.GetComponent<Slider>().value > 0)
        {
            slider_Jump.GetComponent<Slider>().value -= Time.deltaTime;
        }
        else
        {
            if (isJumpActivate)
                JumbDeactivate();
        }


        //-------------------------Shield------------------------------------
        if (slider_Shield.activeSelf && slider_Shield.GetComponent<Slider>().value > 0)
        {
            slider_Shield.GetComponent<Slider>().value -= Time.deltaTime;
        }
        else
        {
            // The shield is not removed at once. The coroutine hides the slider and blinks the
            // effect first. It starts on the frame the slider runs out, once, because the slider
            // is hidden for the rest of that window.
            if (isShieldActivate && slider_Shield.activeSelf)
                StartCoroutine("ShieldDeactivateStart", 0.3f);
        }

        //-------------------------Slow Trafic------------------------------------
        if (slider_Trafic.activeSelf && slider_Trafic.GetComponent<Slider>().value > 0)
        {
            slider_Trafic.GetComponent<Slider>().value -= Time.deltaTime;
        }
        else
        {
            if (isSlowTrafic)
                SlowTraficDeactivate();
        }

        //-------------------------Magnet------------------------------------
        if (slider_Magnet.activeSelf && slider_Magnet.GetComponent<Slider>().value > 0)
        {
            slider_Magnet.GetComponent<Slider>().value -= Time.deltaTime;
        }
        else
        {
            if (isMagnetActivate)
                MagnetDeactivate();
        }

        //-------------------------CHANGE CAMERA ANLE------------------------------------

        if (noOfPowerUpsGet < 1)
        {
            if (isCameraChange)
            {
                CameraChangeDeactivate();
            }
        }
        else if (getBoostStatus())
        {
            cameraTransform = cameraPositions[cameraPositions.Length - 1];
        }
        else
            cameraTransform = cameraPositions[cameraIndex];

    }

    //CHECK IS MAGNET POWERUPS EXIST IN THIS GAME
    public bool getMagnetStatus()
    {
        return isMagnetActivate;
    }

    //ON MAGNET COLLECT
    public void MagnetActivate()
    {
        print("magnet effect");
        if (!isMagnetActivate)
            noOfPowerUpsGet++;
        isMagnetActivate = true;
        magnetEffect.SetActive(true);
        magnetHand.SetActive(true);
        // Refilling to maxValue means a second pickup while one is active restarts the timer; it
        // is not counted again, as the single expiry later removes only 1.
        slider_Magnet.GetComponent<Slider>().value = slider_Magnet.GetComponent<Slider>().maxValue;
        slider_Magnet.SetActive(true);
        CameraChangeActivate();

        //magnet sound play
        PlaySound.PlayClipAtPoint(magetSound,Camera.main.transform.position,MyAudioSettings.soundEffects);
    }

    //ON MAGNET DEACTIVATE
    public void MagnetDeactivate()
    {
        isMagnetActivate = false;
        magnetEffect.SetActive(false);
        magnetHand.SetActive(false);
        slider_Magnet.SetActive(false);
        noOfPowerUpsGet--;
    }


    //_____________________________________________________________________________
    //Check is DoubleCoin Powerups Activate
    public bool getDoubleCoinStatus()
    {
        return isDoubleCoinActivate;
    }

    //on COLLECT DOUBLE COIN
    public void DoubleCoinActivate()
    {
        print("double coin effect");
        if (!isDoubleCoinActivate)
            noOfPowerUpsGet++;
        isDoubleCoinActivate = true;
        doubleCoinEffect.SetActive(true);
        slider_DoubleCoin.GetComponent<Slider>().value = slider_DoubleCoin.GetComponent<Slider>().maxValue;
        slider_DoubleCoin.SetActive(true);
        CameraChangeActivate();
        //double coin sound
        PlaySound.PlayClipAtPoint(doubleCoinSound, Camera.main.transform.position, MyAudioSettings.soundEffects);
    }

    //on DOULBE COIN DEACTIVATE
    public void DoubleCoinDeactivate()
    {
        isDoubleCoinActivate = false;
        doubleCoinEffect.SetActive(false);
        slider_DoubleCoin.SetActive(false);
        noOfPowerUpsGet--;
    }

    //_____________________________________________________________________________
    //Check is Boost Powerups Activate
    public bool getBoostStatus()
    {
        return isBoostActivate;
    }

    //ON COLLECT BOOST
    public void BoostActivate()
    {
        print("boost effect");
        if (!isBoostActivate)
            noOfPowerUpsGet++;
        isBoostActivate = true;
        boostEffect.SetActive(true);
        // These speeds are fixed values, not multiples. Deactivate restores 5, whatever the speed
        // was before the boost.
        Control.movingSpeed = 15;
        slider_Boost.GetComponent<Slider>().value = slider_Boost.GetComponent<Slider>().maxValue;
        slider_Boost.SetActive(true);
        CameraChangeActivate();
        //boost sound
        PlaySound.PlayClipAtPoint(boostSound, Camera.main.transform.position, MyAudioSettings.soundEffects);
    }

    //on BOOST DEACTIVATE
    public void BoostDeactivate()
    {
        isBoostActivate = false;
        boostEffect.SetActive(false);
        Control.movingSpeed = 5;
        slider_Boost.SetActive(false);
        noOfPowerUpsGet--;
    }


    //on BOOST ACTIVATE AT MISSION COMPLETE
    public void BoostActivate_MissionComplete()
    {
        // Marks the boost as active without touching speed, effect or slider, and without adding
        // to noOfPowerUpsGet. isMissionComp is static and is never cleared in this class.
        isMissionComp = true;
        isBoostActivate = true;
    }
    //_____________________________________________________________________________
    //Check is Jump Powerups Activate
    public bool getJumpStatus()
    {
        return isJumpActivate;
    }

    //ON COLLECT JUMP
    public void JumpActivate()
    {
        print("jump effect");
        if (!isJumpActivate)
            noOfPowerUpsGet++;
        isJumpActivate = true;
        jumpEffect.SetActive(true);
        slider_Jump.GetComponent<Slider>().value = slider_Jump.GetComponent<Slider>().maxValue;
        slider_Jump.SetActive(true);
        CameraChangeActivate();
        //jump sound
        PlaySound.PlayClipAtPoint(jumpSound, Camera.main.transform.position, MyAudioSettings.soundEffects);
    }

    //on JUMP DEACTIVATE
    public void JumbDeactivate()
    {
        isJumpActivate = false;
        jumpEffect.SetActive(false);
        slider_Jump.SetActive(false);
        noOfPowerUpsGet--;
    }

    //_____________________________________________________________________________
    //CHECK IS SIELD POWERUPS ACTIVATE
    public bool getShieldStatus()
    {
        return isShieldActivate;
    }

    //on collect Shield
    public void ShieldActivate()
    {
        print("shield effect");
        if (!isShieldActivate)
            noOfPowerUpsGet++;
        isShieldActivate = true;
        shieldEffect.SetActive(true);
        slider_Shield.GetComponent<Slider>().value = slider_Shield.GetComponent<Slider>().maxValue;
        slider_Shield.SetActive(true);
        CameraChangeActivate();
        //shield sound
        PlaySound.PlayClipAtPoint(shieldSound, Camera.main.transform.position, MyAudioSettings.soundEffects);
    }

    //on SHIELD DEACTIVATE
    public void ShieldDeactivate()
    {
        // This guard keeps the counter from dropping twice when ShieldDeactivate is reached from
        // more than one path.
        if(isShieldActivate)
            noOfPowerUpsGet--;
        isShieldActivate = false;
        shieldEffect.SetActive(false);
        slider_Shield.SetActive(false);
    }

    //RIGHT AFTER TEMP SHIELD
    public bool shieldTempEnable = false;
    /// <summary>
    /// Blinks the shield for wait + 1.2 s, then removes it unless shieldTempEnable was set or a new
    /// shield collected meanwhile. For example, wait 0.3 gives 1.5 s in total. If the shield is
    /// already off, the coroutine does nothing.
    /// </summary>
    public IEnumerator ShieldDeactivateStart(float wait = 0)
    {
        
        if (isShieldActivate)
        {
            slider_Shield.SetActive(false);
            shieldEffect.SetActive(true);
            yield return new WaitForSeconds(wait);
            shieldEffect.SetActive(false);
            yield return new WaitForSeconds(0.3f);
            shieldEffect.SetActive(true);
            yield return new WaitForSeconds(0.3f);
            shieldEffect.SetActive(false);
            yield return new WaitForSeconds(0.3f);
            shieldEffect.SetActive(true);
            yield return new WaitForSeconds(0.3f);
            if(!shieldTempEnable && !slider_Shield.activeSelf)
                ShieldDeactivate();
            shieldTempEnable = false;
        }
    }

    //_____________________________________________________________________________
    //CHECK IS SKATEBOARD POWERUPS EXIST
    public bool getSkateBoardStatus()
    {
        return true;
    }

    //GET EXTRA NO OF SKATEBOARD 
    public int NoOfSkateBoardAvailable()
    {
        return NoOfSkateBoard;
    }

    //WHEN SOME SKATEBOARD USED
    public void SkateBoardUse()
    {
        //subtract no of skateboard
        PlayerPrefs.SetInt("lifeskater", (PlayerPrefs.GetInt("lifeskater") - 1));

        NoOfSkateBoard = PlayerPrefs.GetInt("lifeskater");
    }

    //WHEN WHE RECEIVE SKATEBOARD EXTRA
    public void SkateBoardCollect()
    {
        //add no of skateboard
        PlayerPrefs.SetInt("lifeskater", (PlayerPrefs.GetInt("lifeskater") + 1));

        NoOfSkateBoard = PlayerPrefs.GetInt("lifeskater");
    }

    //_____________________________________________________________________________
    //CHECK SLOW TRAFIC
    public bool getSlowTraficStatus()
    {
        return isSlowTrafic;
    }

    //ON SLOW TRAFIC ACTIVATE
    public void SlowTraficActivate()
    {
        if (!isSlowTrafic)
            noOfPowerUpsGet++;
        isSlowTrafic = true;
        slider_Trafic.GetComponent<Slider>().value = slider_Trafic.GetComponent<Slider>().maxValue;
        slider_Trafic.SetActive(true);
        print("slow traffic effect");
        CameraChangeActivate();
        //trafic horn sound
        PlaySound.PlayClipAtPoint(traficSlowSound, Camera.main.transform.position, MyAudioSettings.soundEffects);
    }

    //ON SLOW TRAFIC DEACTIVATE
    public void SlowTraficDeactivate()
    {
        isSlowTrafic = false;
        slider_Trafic.SetActive(false);
        noOfPowerUpsGet--;
    }

    //_____________________________________________________________________________
    //CHECK CAMERA CHANGE
    public bool getCameraChangeStatus()
    {
        return isCameraChange;
    }

    //ON CAMERA POSITION ACTIVATE
    public void CameraChangeActivate()
    {
        isCameraChange = true;
        cameraChangeTemp();
    }

    //ON CAMERA POSITION DEACTIVATE
    public void CameraChangeDeactivate()
    {
        isCameraChange = false;
        cameraTransform = cameraNormalPosition;
    }
    //change camera to random position
    public void cameraChangeTemp()
    {
        // Random.Range with ints excludes the upper bound, so this picks an index from 1 to
        // Length-3. Index 0 and the last two anchors are never chosen, and the last anchor is kept
        // for boost. The array needs at least 4 entries, or the range collapses to index 1.
        cameraIndex = Random.Range(1, cameraPositions.Length - 2);
        cameraTransform = cameraPositions[cameraIndex];
    }

    //_____________________________________________________________________________
    //CHECK REDUCE SPEED
    public bool getReduceSpeedStatus()
    {
        return isReduceSpeed;
    }

    //ON REDUCE SPEED ACTIVATE
    public void ReduceSpeedActivate()
    {
        print("reduce speed effect");
        slider_ReduceSpeed.GetComponent<Slider>().value = slider_ReduceSpeed.GetComponent<Slider>().maxValue;
        slider_ReduceSpeed.SetActive(true);
        // Reduce speed has no countdown in Update, so it ends only through an explicit
        // ReduceSpeedDeactivate call.
        isReduceSpeed = true;
        reduceSpeedSwitchBtn.SetActive(true);
        noOfPowerUpsGet++;
        CameraChangeActivate();
    }

    //ON REDUCE SPEED DEACTIVATE
    public void ReduceSpeedDeactivate()
    {
        slider_ReduceSpeed.SetActive(false);
        reduceSpeedSwitchBtn.SetActive(false);
        isReduceSpeed = false;
        noOfPowerUpsGet--;
    }

    /// <summary>
    /// Toggles only the flag. The slider, button and power-up count are left as they are.
    /// </summary>
    public void ReduceSpeedSwitch()
    {
        isReduceSpeed = !isReduceSpeed;
    }

    //_____________________________________________________________________________
    //CHECK ROTATE
    public bool getRotateStatus()
    {
        return isRotate;
    }

    //ON ROTATE ACTIVATE
    public void RotateActivate()
    {
        isRotate = true;
    }

    //ON ROTATE DEACTIVATE
    public void RotateDeactivate()
    {
        isRotate = false;
    }
    public static bool isMissionComp = false;
    public Transform getCamNormalPosition()
    {
        return cameraNormalPosition;
    }
}
