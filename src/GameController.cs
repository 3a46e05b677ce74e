/*
 * Drives the menu and level-select screens, pause, fail and complete flow for a single player
 * object, and keeps the score and coin counters. Which screen is open is read back from the
 * panels' active flags: the Escape handler and the button handlers both open and close the same
 * panels. Pausing and ending a run set Time.timeScale to 0, and every path back into play sets it
 * to 1 again. Power-up and skateboard state lives in the PowerUps singleton. The toggle buttons
 * mirror that state in their label colours.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement; 

public class GameController : MonoBehaviour {

    public GameObject menuPanel, settingPanel, quitPanel, pausePanel, failPanel, completePanel,levelPanel, gamePlayPanel;
    public Sprite on, off;
    public Image level;
    public Text level_info;
    public Sprite[] level_sprite;
    public string[] level_name;
    public string[] level_unlock;
    public GameObject player, playerDeadBody;
    public Transform level_1_player_Position;
    public Text coinText, scoreText;
    int score;
    /// <summary>
    /// Static, so the coin count outlives this instance and returning to the menu does not clear
    /// it. Nothing in this class resets it.
    /// </summary>
    static int coin;
    /// <summary>
    /// Static selected level, starting at 0. It indexes level_sprite and level_name, so level_name
    /// needs at least as many entries as level_sprite.
    /// </summary>
    static int level_index = 0;
    /// <summary>
    /// Set in Start, so it stays null until this component's Start has run.
    /// </summary>
    public static GameController instance;
    public Text distanceFail, distanceComplete, coinFail, coinComplete, scoreFail, scoreComplete,
        magnetTxt, doubleCoinTxt,fastRunTxt, jumpTxt, cameraTxt, slowCarTxt, shieldTxt, lifeTxt,SkateText;
    void Start () {

        menuPanel.SetActive(true);
        instance = this;
        // Both labels show the same count from PowerUps and are refreshed together after every
        // skateboard change.
        lifeTxt.text = "Life:"+PowerUps.instance.NoOfSkateBoardAvailable();
        SkateText.text = "SkateBoard\n" + PowerUps.instance.NoOfSkateBoardAvailable();

    }

    // Update is called once per frame
    void Update () {

	    // Escape closes the topmost open layer, checked in this order: quit dialog, settings,
	    // level select, pause. If none of those is open, it pauses during play and otherwise asks
	    // to quit. A second press while the game is paused therefore resumes it.
	    if(Input.GetKeyDown(KeyCode.Escape))
        {
            if (quitPanel.activeSelf)
            {
                noBtnClickedQuit();
            }
            else if(settingPanel.activeSelf)
            {
                backBtnClickedSetting();
            }
            else if(levelPanel.activeSelf)
            {
                backBtnClickedLevel();
            }
            else if(pausePanel.activeSelf)
            {
                resumeBtnClicked();
            }
            else if(gamePlayPanel.activeSelf)
            {
                pauseBtnClicked();
            }
            else 
            {
                quitDialogShow();
            }
        }	

        // Pausing, failing or completing sets timeScale to 0, which stops scoring. An inactive
        // player object stops it too.
        if(player.activeSelf && Time.timeScale > 0)
        {
            // Score goes up by one per rendered frame while the player object is active and time
            // runs, so it follows the frame count rather than seconds.
            score++;
            scoreText.text = "" + score;     
        }	
	}

    public void settingBtnClicked()
    {
        settingPanel.SetActive(true);
    }

    public void backBtnClickedSetting()
    {
        settingPanel.SetActive(false);
    }

    public void quitDialogShow()
    {
        quitPanel.SetActive(true);
    }

    public void noBtnClickedQuit()
    {
        quitPanel.SetActive(false);
    }

    public void yesBtnClickedQuit()
    {
        Application.Quit();
    }

    public void pauseBtnClicked()
    {
        pausePanel.SetActive(true);
        // A timeScale of 0 freezes physics and time-based motion. Update still runs, so Escape
        // keeps working.
        Time.timeScale = 0.0f;
       
    }
    public void resumeBtnClicked()
    {
        pausePanel.SetActive(false);
        Time.timeScale = 1.0f;
    }

    public void restartBtnClicked()
    {
        // Time must be restored first, because restart can be reached from the paused, fail or
        // complete screens, which all leave timeScale at 0.
        Time.timeScale = 1.0f;
       
        score = 0;
        scoreText.text = "" + score;
         // If the player object is still active, the run is restarted only by reapplying the
         // force, and the distance is not reset. Otherwise the dead body is swapped back to the
         // live player, and the distance and camera timing are restarted.
         if(player.activeSelf == true)
        {
            player.GetComponent<Control>().setForce();
        }
        else
        {
            // The player is activated before GetComponentInChildren, because that lookup only
            // finds components on active GameObjects.
            player.SetActive(true);
            playerDeadBody.SetActive(false);
            player.GetComponent<Control>().setForce();
            player.GetComponent<Control>().resetDistance();
            player.GetComponentInChildren<CameraMovement>().StartTimeVehicle();
        }

        // The power-up labels are set back to red here, which keeps them in step with the
        // deactivated PowerUps state.
        powerEffectReset();

        pausePanel.SetActive(false);
        failPanel.SetActive(false);
        completePanel.SetActive(false);
    }

    public void SkateBoardUseBtnClicked()
    {
        // This continues the current run without resetting score or distance. It does nothing when
        // PowerUps reports no skateboard available.
        if (PowerUps.instance.getSkateBoardStatus() == true)
        {
            destroyCollision.instance.selectSkateBoardForContinue();

            player.SetActive(true);
            playerDeadBody.SetActive(false);

            player.GetComponentInChildren<CameraMovement>().StartTimeVehicle();

            pausePanel.SetActive(false);
            failPanel.SetActive(false);
            completePanel.SetActive(false);

            PowerUps.instance.SkateBoardUse();
            Time.timeScale = 1.0f;
            // The labels are updated after SkateBoardUse so they show the count after this use.
            lifeTxt.text = "Life:" + PowerUps.instance.NoOfSkateBoardAvailable();
            SkateText.text = "SkateBoard\n" + PowerUps.instance.NoOfSkateBoardAvailable();
        }
    }

    void powerEffectReset()
    {
        PowerUps.instance.DoubleCoinDeactivate();
        PowerUps.instance.MagnetDeactivate();
        PowerUps.instance.BoostDeactivate();
        PowerUps.instance.JumbDeactivate();
        PowerUps.instance.CameraChangeDeactivate();
        PowerUps.instance.SlowTraficDeactivate();
        // Shield deactivation is a coroutine, run on this component with a zero delay.
        StartCoroutine(PowerUps.instance.ShieldDeactivateStart(0f));

        // Label colour is the toggle state for each power-up button. Green means active, and any
        // other colour means inactive.
        magnetTxt.color = Color.red;
        doubleCoinTxt.color = Color.red;
        fastRunTxt.color = Color.red;
        jumpTxt.color = Color.red;
        cameraTxt.color = Color.red;
        slowCarTxt.color = Color.red;
        shieldTxt.color = Color.red;
    }

    public void menuBtnCliked()
    {
        // Menu can be reached from pause, fail or complete, so time is restored. The player is
        // hidden and moved back to the level 1 start position.
        Time.timeScale = 1.0f;
        menuPanel.SetActive(true);
        pausePanel.SetActive(false);
        gamePlayPanel.SetActive(false);
        failPanel.SetActive(false);
        completePanel.SetActive(false);
        player.SetActive(false);
        score = 0;
        scoreText.text = "" + score;
        player.transform.position = level_1_player_Position.position;
    }

    public void playBtnClicked()
    {
        // The level panel is refreshed from the stored level_index before it is shown.
        levelCheck();
        levelPanel.SetActive(true);
    }

    public void backBtnClickedLevel()
    {
        levelPanel.SetActive(false);
    }

    public void letsPlayBtnClicked()
    {
        menuPanel.SetActive(false);
        levelPanel.SetActive(false);
        gamePlayPanel.SetActive(true);
        // The player is activated before the child CameraMovement lookup so that the lookup can
        // find it.
        player.SetActive(true);
        player.GetComponentInChildren<CameraMovement>().enableTrack();
        player.GetComponent<Control>().setForce();
        player.GetComponent<Control>().resetDistance();
        player.GetComponentInChildren<CameraMovement>().StartTimeVehicle();
    }

    public void moreBtnClicked()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
    }

    public void shareBtnClicked()
    {
    }

    public void removeAdsBtnClicked()
    {

    }

    public void fbBtnClicked()
    {
        Application.OpenURL("https://www.facebook.com/example-studio");
    }
    public void switchSoundBtn(Button soundBtn)
    {
        // The state is read from the current sprite's name. A sprite named neither "on" nor "off"
        // leaves the button unchanged.
        if (soundBtn.GetComponent<Image>().sprite.name == "on")
        {
            soundBtn.GetComponent<Image>().sprite = off;
        }
        else if (soundBtn.GetComponent<Image>().sprite.name == "off")
        {
            soundBtn.GetComponent<Image>().sprite = on;
        }
    }

    public void nextBtnClickedLevel()
    {
       // Levels cycle, and each level maps to trackIndex = 2 × level_index. With 3 sprites, moving
       // on from index 2 wraps to index 0 with trackIndex 0.
       if(level_index < level_sprite.Length-1)
        {
            level_index++;
            CameraMovement.trackIndex += 2;
        }
        else
        {
            level_index = 0;
            CameraMovement.trackIndex = 0;
        }

        level.sprite = level_sprite[level_index];
        level_info.text = level_name[level_index];
    }

    public void previousBtnClickedLevel()
    {
        if (level_index > 0)
        {
            level_index--;
            CameraMovement.trackIndex -= 2;
        }
        else
        {
            // Wrapping backwards with 3 sprites gives index 2 and trackIndex 3×2−2 = 4, which
            // keeps the 2 × level_index mapping.
            level_index = level_sprite.Length - 1;
            CameraMovement.trackIndex = level_sprite.Length * 2 - 2;
        }

        level.sprite = level_sprite[level_index];
        level_info.text = level_name[level_index];
    }

    public void magnetBtnClicked()
    {
        // Any non-green colour counts as off, so the first click always activates the power-up.
        if(magnetTxt.color != Color.green)
        {
            magnetTxt.color = Color.green;
            PowerUps.instance.MagnetActivate();
        }
        else
        {
            magnetTxt.color = Color.red;
            PowerUps.instance.MagnetDeactivate();
        }
    }

    public void DoubleCoinBtnClicked()
    {
        if (doubleCoinTxt.color != Color.green)
        {
            doubleCoinTxt.color = Color.green;
            PowerUps.instance.DoubleCoinActivate();
        }
        else
        {
            doubleCoinTxt.color = Color.red;
            PowerUps.instance.DoubleCoinDeactivate();
        }
    }

    public void FastSecureBtnClicked()
    {
        if (fastRunTxt.color != Color.green)
        {
            fastRunTxt.color = Color.green;
            PowerUps.instance.BoostActivate();
        }
        else
        {
            fastRunTxt.color = Color.red;
            PowerUps.instance.BoostDeactivate();
        }
    }

    public void JumpBtnClicked()
    {
        if (jumpTxt.color != Color.green)
        {
            jumpTxt.color = Color.green;
            PowerUps.instance.JumpActivate();
        }
        else
        {
            jumpTxt.color = Color.red;
            // This press deactivates the jump power-up through JumbDeactivate, while activation
            // above uses JumpActivate.
            PowerUps.instance.JumbDeactivate();
        }
    }

    public void CameraBtnClicked()
    {
        if (cameraTxt.color != Color.green)
        {
            cameraTxt.color = Color.green;
            PowerUps.instance.CameraChangeActivate();
        }
        else
        {
            cameraTxt.color = Color.red;
            PowerUps.instance.CameraChangeDeactivate();
        }
    }

    public void SlowCarBtnClicked()
    {
        if (slowCarTxt.color != Color.green)
        {
            slowCarTxt.color = Color.green;
            PowerUps.instance.SlowTraficActivate();
        }
        else
        {
            slowCarTxt.color = Color.red;
            PowerUps.instance.SlowTraficDeactivate();
        }
    }

    public void ShieldBtnClicked()
    {
        if (shieldTxt.color != Color.green)
        {
            shieldTxt.color = Color.green;
            PowerUps.instance.ShieldActivate();
        }
        else
        {
            shieldTxt.color = Color.red;
            PowerUps.instance.ShieldDeactivate();
        }
    }

    public void LifeBtnClicked() // now use as skate
    {
        // The press adds to the stored count, and both labels are refreshed to the new value.
        PowerUps.instance.SkateBoardCollect();
        lifeTxt.text = "Life:" + PowerUps.instance.NoOfSkateBoardAvailable();
        SkateText.text = "SkateBoard\n" + PowerUps.instance.NoOfSkateBoardAvailable();
    }

    public void failPanelShow()
    {
        // The result screen copies the live score and coin text. Distance is rounded to the
        // nearest whole number, so 12.6 becomes 13. The score is not cleared here; restart or menu
        // clears it.
        Time.timeScale = 0.0f;
        scoreFail.text = scoreText.text;
        coinFail.text = coinText.text;
        distanceFail.text = "" + Mathf.RoundToInt(player.GetComponent<Control>().getDistance());
        failPanel.SetActive(true);
    }

    public void completePanelShow()
    {
        Time.timeScale = 0.0f;
        scoreComplete.text = scoreText.text;
        coinComplete.text = coinText.text;
        distanceComplete.text = "" + Mathf.RoundToInt(player.GetComponent<Control>().getDistance());
        completePanel.SetActive(true);
        // Unlike the fail screen, completion clears the live score after copying it to the panel.
        score = 0;
        scoreText.text = "" + score;
    }

    public void shopBtnClicked()
    {

    }

    public void CollectCoin()
    {
        coin++;
        // The label is rebuilt from the static total on each coin.
        coinText.text = "" + coin;
    }

    void levelCheck()
    {
            level.sprite = level_sprite[level_index];
            level_info.text = level_name[level_index];
            // Opening level select shows the stored level_index and selects its track.
            CameraMovement.trackIndex = level_index * 2;
    }
}
