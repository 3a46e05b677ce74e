/*
 * Builds one objective set for each of eight levels, sets targets for the current
 * GameControllerNew.levelIndex and tracks progress while a run is active. setMissionsValues must
 * run first: it sets the targets, zeroes the counters the level needs, copies the labels to four
 * UI places per objective and unchecks every box. LateUpdate then compares distance and the static
 * counters against the targets each frame and updates the check sprites and texts. Once the
 * level's objectives are all cleared, it stops tracking and starts a timed chain of Invoke calls
 * that ends with the complete panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionsManager : MonoBehaviour {

    /// <summary>
    /// One entry per level, indexed by GameControllerNew.levelIndex and built in Awake.
    /// </summary>
    public Missions[] missions;
    public static MissionsManager instance;

    /// <summary>
    /// Each objective is shown in three image sets (m1Img, m1Img_f and m1Img_c, and so on), and
    /// every update writes all three so they stay in step.
    /// </summary>
    public Image m1Img;
    public Image m2Img;
    public Image m3Img;
    public Image m4Img;

    public Image m1Img_f;
    public Image m2Img_f;
    public Image m3Img_f;
    public Image m4Img_f;

    public Image m1Img_c;
    public Image m2Img_c;
    public Image m3Img_c;
    public Image m4Img_c;

    public Sprite uncheck;
    public Sprite check;

    /// <summary>
    /// Gate for LateUpdate. It is cleared here once all objectives are met, so the completion
    /// sequence is scheduled only once.
    /// </summary>
    public static bool isStartMission = false;

    public GameObject missionInfoPanel;

    /// <summary>
    /// Public static progress counters that can be read and written without an instance.
    /// setMissionsValues zeroes the ones the level uses.
    /// </summary>
    public static int collectCoinForMission = 0;
    public static int powerUpsCollected = 0;
    public static int noOfJumpsDone = 0;
    public static int noOfSlideDone = 0;

    public Camera complete_Cam;
    public Camera player_Cam;
    public BoxCollider playerCollider;

    /// <summary>
    /// Must match the eight levels that set_Missions and setMissionsValues fill.
    /// </summary>
    private int missionLength = 8;

    /// <summary>
    /// Defaults only: setMissionsValues overwrites the targets each level uses.
    /// </summary>
    private float Targetdistance = 20f;
    private int TargetCoin = 20;
    private int TargetpowerUps = 10;
    private int TargetJumps = 10;
    private int TargetSlides = 10;

    public GameObject congratsText;
    public GameObject levelUpText;

    public GameObject[] objCars;

    /// <summary>
    /// How many leading objective flags all_Mission_Clear must see set for the level to count as
    /// complete.
    /// </summary>
    public static int noOfObjectiv = 1;

    /// <summary>
    /// Awake runs before any Start, so the singleton and the mission table exist before other
    /// scripts use them.
    /// </summary>
    void Awake()
    {
        instance = this;
        missions = new Missions[missionLength];
        set_Missions();
    }

    public void setMissionsValues()
    {
        // Each branch sets the objective count and targets for one level and zeroes only the
        // counters it checks. Levels 0 and 1 leave the jump and slide targets as they were,
        // because LateUpdate never checks them there. Only indices 0 to 7 are configured, and the
        // missions lookups below also need an index in that range.
        if (GameControllerNew.levelIndex == 0)
        {
            noOfObjectiv = 2;
            Targetdistance = 500;
            TargetCoin = 50;
            collectCoinForMission = 0;
            CameraMovement.maxPowerUps = 0;
            CameraMovement.maxCars = 10;
            GameControllerNew.instance.ObjectivShowHide();
            carAI.isRotateable = false;
        }
        else if (GameControllerNew.levelIndex == 1)
        {
            noOfObjectiv = 2;
            Targetdistance = 800;
            TargetCoin = 80;
            collectCoinForMission = 0;
            CameraMovement.maxPowerUps = 0;
            CameraMovement.maxCars = 12;
            GameControllerNew.instance.ObjectivShowHide();
            carAI.isRotateable = true;
        }
        else if (GameControllerNew.levelIndex == 2)
        {
            noOfObjectiv = 3;
            Targetdistance = 1000;
            TargetCoin = 100;
            TargetJumps = 1;
            collectCoinForMission = 0;
            noOfJumpsDone = 0;
            CameraMovement.maxPowerUps = 0;
            CameraMovement.maxCars = 14;
            GameControllerNew.instance.ObjectivShowHide();
            carAI.isRotateable = true;
        }
        else if (GameControllerNew.levelIndex == 3)
        {
            noOfObjectiv = 3;
            Targetdistance = 1200;
            TargetCoin = 150;
            TargetSlides = 1;
            collectCoinForMission = 0;
            noOfSlideDone = 0;
            CameraMovement.maxPowerUps = 0;
            CameraMovement.maxCars = 16;
            GameControllerNew.instance.ObjectivShowHide();
            carAI.isRotateable = true;
        }
        else if (GameControllerNew.levelIndex == 4)
        {
            noOfObjectiv = 3;
            Targetdistance = 1500;
            TargetCoin = 200;
            TargetJumps = 5;
            noOfJumpsDone = 0;
            collectCoinForMission = 0;
            CameraMovement.maxPowerUps = 0;
            CameraMovement.maxCars = 18;
            GameControllerNew.instance.ObjectivShowHide();
            carAI.isRotateable = true;
        }
        else if (GameControllerNew.levelIndex == 5)
        {
            noOfObjectiv = 3;
            Targetdistance = 2000;
            TargetCoin = 300;
            TargetSlides = 5;
            noOfSlideDone = 0;
            collectCoinForMission = 0;
            CameraMovement.maxPowerUps = 0;
            CameraMovement.maxCars = 20;
            GameControllerNew.instance.ObjectivShowHide();
            carAI.isRotateable = true;
        }
        else if (GameControllerNew.levelIndex == 6)
        {
            noOfObjectiv = 4;
            Targetdistance = 3000;
            TargetCoin = 400;
            TargetSlides = 3;
            TargetJumps = 3;
            noOfSlideDone = 0;
            noOfJumpsDone = 0;
            collectCoinForMission = 0;
            CameraMovement.maxPowerUps = 0;
            CameraMovement.maxCars = 21;
            GameControllerNew.instance.ObjectivShowHide();
            carAI.isRotateable = true;
        }
        else if (GameControllerNew.levelIndex == 7)
        {
            noOfObjectiv = 4;
            Targetdistance = 3500;
            TargetCoin = 450;
            TargetSlides = 5;
            TargetJumps = 5;
            noOfSlideDone = 0;
            noOfJumpsDone = 0;
            collectCoinForMission = 0;
            CameraMovement.maxPowerUps = 0;
            CameraMovement.maxCars = 21;
            GameControllerNew.instance.ObjectivShowHide();
            carAI.isRotateable = true;
        }

        // The info panel's first four children each hold a Text as their own first child. Each
        // label is copied there and to the three image sets, and levels with fewer objectives copy
        // empty strings into the unused slots.
        Text goalInfoText1 = missionInfoPanel.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>();
        string goalLabel = missions[GameControllerNew.levelIndex].getMission_1_Str();
        m1Img_c.transform.GetChild(0).GetComponent<Text>().text = goalLabel;
        m1Img_f.transform.GetChild(0).GetComponent<Text>().text = goalLabel;
        m1Img.transform.GetChild(0).GetComponent<Text>().text = goalLabel;
        goalInfoText1.text = goalLabel;

        Text goalInfoText2 = missionInfoPanel.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>();
        goalLabel = missions[GameControllerNew.levelIndex].getMission_2_Str();
        m2Img_c.transform.GetChild(0).GetComponent<Text>().text = goalLabel;
        m2Img_f.transform.GetChild(0).GetComponent<Text>().text = goalLabel;
        m2Img.transform.GetChild(0).GetComponent<Text>().text = goalLabel;
        goalInfoText2.text = goalLabel;

        Text goalInfoText3 = missionInfoPanel.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>();
        goalLabel = missions[GameControllerNew.levelIndex].getMission_3_Str();
        m3Img_c.transform.GetChild(0).GetComponent<Text>().text = goalLabel;
        m3Img_f.transform.GetChild(0).GetComponent<Text>().text = goalLabel;
        m3Img.transform.GetChild(0).GetComponent<Text>().text = goalLabel;
        goalInfoText3.text = goalLabel;

        Text goalInfoText4 = missionInfoPanel.transform.GetChild(3).transform.GetChild(0).GetComponent<Text>();
        goalLabel = missions[GameControllerNew.levelIndex].getMission_4_Str();
        m4Img_c.transform.GetChild(0).GetComponent<Text>().text = goalLabel;
        m4Img_f.transform.GetChild(0).GetComponent<Text>().text = goalLabel;
        m4Img.transform.GetChild(0).GetComponent<Text>().text = goalLabel;
        goalInfoText4.text = goalLabel;

        

        // All twelve boxes start unchecked and the level's flags are cleared, so a replay starts
        // from scratch.
        m1Img_c.sprite = m1Img_f.sprite = m1Img.sprite = m2Img_c.sprite = m2Img_f.sprite = m2Img.sprite = m3Img_c.sprite = m3Img_f.sprite = m3Img.sprite =
            m4Img_c.sprite = m4Img_f.sprite = m4Img.sprite = uncheck;
        missions[GameControllerNew.levelIndex].resetMissions();
    }

    void LateUpdate()
    {
        if (isStartMission)
        {
            // Distance is checked again every frame and is the only objective that can become
            // uncleared. With a target of 500 and 320 covered, the text reads 180m Distance left.
            if (Control.instance.getDistance() >= Targetdistance)
            {
                missions[GameControllerNew.levelIndex].setMission_1_Clear();
                m1Img_c.sprite = m1Img_f.sprite = m1Img.sprite = check;
                m1Img.transform.GetChild(0).GetComponent<Text>().text = m1Img_c.transform.GetChild(0).GetComponent<Text>().text = m1Img_f.transform.GetChild(0).GetComponent<Text>().text = "" + Targetdistance + "m Distance Covered";
            }
            else
            {
                m1Img.transform.GetChild(0).GetComponent<Text>().text = m1Img_c.transform.GetChild(0).GetComponent<Text>().text = m1Img_f.transform.GetChild(0).GetComponent<Text>().text = "" + (Targetdistance - Control.instance.getDistance()) + "m Distance left";
                m1Img_c.sprite = m1Img_f.sprite = m1Img.sprite = uncheck;
                missions[GameControllerNew.levelIndex].setMission_1_Unclear();
            }

            // Coins have no path back to uncleared, so once met this objective stays cleared until
            // the flags are reset. With a target of 50 and 12 collected, the text reads 50 Coins
            // Collect, 38 left.
            if (collectCoinForMission >= TargetCoin)
            {
                missions[GameControllerNew.levelIndex].setMission_2_Clear();
                m2Img_c.sprite = m2Img_f.sprite = m2Img.sprite = check;
                m2Img.transform.GetChild(0).GetComponent<Text>().text = m2Img_c.transform.GetChild(0).GetComponent<Text>().text = m2Img_f.transform.GetChild(0).GetComponent<Text>().text = ""+TargetCoin+" Coins Collected";
            }
            else
            {
                m2Img.transform.GetChild(0).GetComponent<Text>().text = m2Img_c.transform.GetChild(0).GetComponent<Text>().text = m2Img_f.transform.GetChild(0).GetComponent<Text>().text =TargetCoin + " Coins Collect, "+ (TargetCoin - collectCoinForMission) +" left";
            }

            

            // The third objective depends on the level: jumps in levels 2 and 4, slides in levels
            // 3 and 5.
            if (GameControllerNew.levelIndex == 2 || GameControllerNew.levelIndex == 4)
            {
                if (noOfJumpsDone >= TargetJumps)
                {
                    missions[GameControllerNew.levelIndex].setMission_3_Clear();
                    m3Img_c.sprite = m3Img_f.sprite = m3Img.sprite = check;
                    m3Img.transform.GetChild(0).GetComponent<Text>().text = m3Img_c.transform.GetChild(0).GetComponent<Text>().text = m3Img_f.transform.GetChild(0).GetComponent<Text>().text = ""+TargetJumps +" Jump over Hurdle Done"; 
                }
                else
                {
                    m3Img.transform.GetChild(0).GetComponent<Text>().text = m3Img_c.transform.GetChild(0).GetComponent<Text>().text = m3Img_f.transform.GetChild(0).GetComponent<Text>().text = TargetJumps + " Jump over Hurdle, " + (TargetJumps - noOfJumpsDone) +" left";
                }
            }
            else if(GameControllerNew.levelIndex ==3 || GameControllerNew.levelIndex ==5)
            {
                if (noOfSlideDone >= TargetSlides)
                {
                    missions[GameControllerNew.levelIndex].setMission_3_Clear();
                    m3Img_c.sprite = m3Img_f.sprite = m3Img.sprite = check;
                    m3Img.transform.GetChild(0).GetComponent<Text>().text = m3Img_c.transform.GetChild(0).GetComponent<Text>().text = m3Img_f.transform.GetChild(0).GetComponent<Text>().text = "" + TargetSlides + " Slides below Hurdle Done";
                }
                else
                {
                    m3Img.transform.GetChild(0).GetComponent<Text>().text = m3Img_c.transform.GetChild(0).GetComponent<Text>().text = m3Img_f.transform.GetChild(0).GetComponent<Text>().text = TargetSlides + " Slides below Hurdle, " + (TargetSlides - noOfSlideDone) + " left"; 
                }
            }
            
            else if(GameControllerNew.levelIndex==6 || GameControllerNew.levelIndex == 7)
            {
                
                // In levels 6 and 7 the third slot tracks slides and the fourth tracks jumps.
                if (noOfSlideDone >= TargetSlides)
                {
                    missions[GameControllerNew.levelIndex].setMission_3_Clear();
                    m3Img_c.sprite = m3Img_f.sprite = m3Img.sprite = check;
                    m3Img.transform.GetChild(0).GetComponent<Text>().text = m3Img_c.transform.GetChild(0).GetComponent<Text>().text = m3Img_f.transform.GetChild(0).GetComponent<Text>().text = "" + TargetSlides + " Slides below Hurdle Done";
                }
                else
                {
                    m3Img.transform.GetChild(0).GetComponent<Text>().text = m3Img_c.transform.GetChild(0).GetComponent<Text>().text = m3Img_f.transform.GetChild(0).GetComponent<Text>().text = TargetSlides + " Slides below Hurdle, " + (TargetSlides - noOfSlideDone) + " left";
                }

                if (noOfJumpsDone >= TargetJumps)
                {
                    missions[GameControllerNew.levelIndex].setMission_4_Clear();
                    m4Img_c.sprite = m4Img_f.sprite = m4Img.sprite = check;
                    m4Img.transform.GetChild(0).GetComponent<Text>().text = m4Img_c.transform.GetChild(0).GetComponent<Text>().text = m4Img_f.transform.GetChild(0).GetComponent<Text>().text = "" + TargetJumps + " Jump over Hurdle Done";
                }
                else
                {
                    m4Img.transform.GetChild(0).GetComponent<Text>().text = m4Img_c.transform.GetChild(0).GetComponent<Text>().text = m4Img_f.transform.GetChild(0).GetComponent<Text>().text = TargetJumps + " Jump over Hurdle, " + (TargetJumps - noOfJumpsDone) + " left";
                }
            }

            // Checks only the first noOfObjectiv flags. Setting isStartMission to false stops all
            // tracking, so both Invoke calls are scheduled once. congratsTextEnd fires at 1.7 s,
            // before missionCompleteShow at 2.7 s.
            if (missions[GameControllerNew.levelIndex].all_Mission_Clear(noOfObjectiv) && isStartMission)
            {
                congratsText.SetActive(true);
                Invoke("missionCompleteShow", 2.7f);
                Invoke("congratsTextEnd", 1.7f);
                isStartMission = false;
            }
        }
    }

    void congratsTextEnd()
    {
        congratsText.SetActive(false);
        // Index 7 is the last configured level, so it gets a different message.
        if (GameControllerNew.levelIndex == 7)
        {
            levelUpText.GetComponent<Text>().text = "MORE LEVELS ARE\n COMING SOON";
        }
        else
        {
            levelUpText.GetComponent<Text>().text = "LEVEL UP";
        }
        levelUpText.SetActive(true);
    }

    /// <summary>
    /// Slows time to 0.2. Invoke delays are counted in scaled time, so missionComp_cal fires about
    /// 1.5 real seconds later and hidelevelUp about 3.75 real seconds later. The complete panel
    /// therefore appears before the level-up text is hidden.
    /// </summary>
    void missionCompleteShow()
    {
        Control.instance.Anim(7);
        Time.timeScale = 0.2f;
        Invoke("hidelevelUp", 0.75f);
        Invoke("missionComp_cal", 0.3f);
        missions[GameControllerNew.levelIndex].resetMissions();
    }

    void hidelevelUp()
    {
        levelUpText.SetActive(false);
    }


    void missionComp_cal()
    {
        GameControllerNew.instance.completePanelShow_MissionComp();
    }

    /// <summary>
    /// Copies the player camera's position and rotation onto the completion camera before swapping
    /// which one is active, so the view starts from the same place.
    /// </summary>
    public void changeCam_MissionComp()
    {
        complete_Cam.transform.position = player_Cam.transform.position;
        complete_Cam.transform.rotation = player_Cam.transform.rotation;
        complete_Cam.gameObject.SetActive(true);
        player_Cam.gameObject.SetActive(false);
    }


    /// <summary>
    /// Each array slot is null until a Missions object is created for it, so the loop must come
    /// before the setMission calls. Levels 0 and 1 get two labels, levels 2 to 5 get three and
    /// levels 6 and 7 get four, matching noOfObjectiv in setMissionsValues.
    /// </summary>
    private void set_Missions()
    {
        for (int i = 0; i < missionLength; i++)
            missions[i] = new Missions();

        missions[0].setMission("500m Distance Cover", "50 Coins Collects", string.Empty, string.Empty);
        missions[1].setMission("800m Distance Cover", "80 Coins Collect", string.Empty, string.Empty);
        missions[2].setMission("1000m Distance Cover", "100 Coins Collect", "1 Jump over Hurdle", string.Empty);
        missions[3].setMission("1200m Distance Cover", "150 Coins Collect", "1 Slide Below Hurdle", string.Empty);
        missions[4].setMission("1500m Distance Cover", "200 Coins Collect", "5 Jumps over Hurdle", string.Empty);
        missions[5].setMission("2000m Distance Cover", "300 Coins Collect", "5 Slide Below Hurdle", string.Empty);
        missions[6].setMission("3000m Distance Cover", "400 Coins Collect", "3 Jumps over Hurdle", "3 Slide Below Hurdle");
        missions[7].setMission("3500m Distance Cover", "450 Coins Collect", "5 Jumps over Hurdle", "5 Slide Below Hurdle");
    }
}
