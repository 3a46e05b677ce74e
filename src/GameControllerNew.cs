/*
 * Runs the menu, level-select and in-run screens of a runner game by switching panel GameObjects
 * on and off. UI buttons call the public handlers, and Update polls the current state every frame.
 * The static levelIndex picks the skybox and lighting, gates the play button on saved mission
 * flags, and decides which tutorial hints appear. Starting or restarting a run resets the player
 * and power-ups, then spawns an intro camera object. After 3 seconds the controls panel shows, and
 * after 7 or 8 seconds control returns to the player camera. Pause, fail and complete screens
 * freeze Time.timeScale and queue ads unless the RemoveAds pref is 1. Level progress is stored in
 * the prefs mission1status to mission7status.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GameControllerNew : MonoBehaviour
{
	public GameObject menuPanel;

	public GameObject quitPanel;

	public GameObject settingPanel;

	public GameObject levelPanel;

	public GameObject gamePlayPanel;

	public GameObject pausePanel;

	public GameObject failPanel;

	public GameObject completePanel;

	public GameObject missionInfoPanel;

	public GameObject skipAnimPanel;

	public GameObject player;

	public GameObject fadingObj;

	public GameObject completeCam;

	public GameObject playerCam;

	public GameObject demoCursorRight;

	public GameObject demoCursorLeft;

	public GameObject demoText;

	public GameObject demoCursorJump;

	public GameObject demoCursorSlide;

	public GameObject nextLvlBtn;

	public GameObject prevLvlBtn;

	public GameObject BackBtn;

	public GameObject levelsWindow;

	public GameObject playBtn;

	public GameObject levelLight;

	public GameObject levelLight1;

	/// <summary>
	/// Set in Awake so other scripts can reach the live controller; if several exist, the last one
	/// to wake wins.
	/// </summary>
	public static GameControllerNew instance;

	/// <summary>
	/// Indexed by levelIndex. Child 0 of entries 1 to 7 is hidden once the matching missionNstatus
	/// pref is 1.
	/// </summary>
	public GameObject[] levels;

	/// <summary>
	/// Static, so its value is shared by every instance of this controller. Value 6 switches the
	/// scene to the second skybox, 0 hides the previous-level button, and 11 hides the next-level
	/// button.
	/// </summary>
	public static int levelIndex;

	private bool isFadeIn = true;

	private bool isFadeOut;

	private bool isChangeLevel = true;

	/// <summary>
	/// Holds the level shown before a step, so its object can be deactivated after levelIndex
	/// changes.
	/// </summary>
	private int prevIndex;

	public Text distanceText;

	public Text coinText;

	public Text lifeText;

	public static int noOfCoin;

	public Transform level_1_player_Position;

	public GameObject CanvasBG;

	public GameObject cameraBG;

	public GameObject cameraTrafic;

	public GameObject[] startingCameraEffect;

	/// <summary>
	/// Static cursor into startingCameraEffect, so each new intro uses the next prefab;
	/// controlEnable advances it and wraps it to 0.
	/// </summary>
	private static int startingCameraIndex;

	public Animator OptionparentAnimator;

	private GameObject childObj;

	/// <summary>
	/// Set true 4 seconds after a run starts from the mission info panel, and cleared on restart
	/// and return to menu. The left and right swipe hints wait for it.
	/// </summary>
	public bool isdemoStart;

	public Sprite[] spritesArrows;

	public Material skybox1;

	public Material skybox2;

	/// <summary>
	/// True while the options animator is open. Settings and the Escape-to-quit path stay closed
	/// while it is set.
	/// </summary>
	private bool optionstatus;

	/// <summary>
	/// Static, so the interstitial on tap-to-play appears only on the first tap after the class
	/// loads.
	/// </summary>
	private static bool isStartUpAd = true;

	private void Awake()
	{
		instance = this;
	}

	private void Start()
	{
		// Restores normal time so a freeze or 2x skip from an earlier run does not carry into the
		// menu.
		Time.timeScale = 1f;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		menuPanel.SetActive(true);
		showMenuCanvas();
		player.SetActive(false);
		// The player stays inactive at the level-one spawn point until a run starts.
		player.transform.position = level_1_player_Position.position;
		// The life label shows how many skateboards PowerUps reports as available.
		lifeText.text = PowerUps.instance.NoOfSkateBoardAvailable().ToString();
		if (PlayerPrefs.GetInt("mission1status") == 1)
		{
			levels[1].transform.GetChild(0).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("mission2status") == 1)
		{
			levels[2].transform.GetChild(0).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("mission3status") == 1)
		{
			levels[3].transform.GetChild(0).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("mission4status") == 1)
		{
			levels[4].transform.GetChild(0).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("mission5status") == 1)
		{
			levels[5].transform.GetChild(0).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("mission6status") == 1)
		{
			levels[6].transform.GetChild(0).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("mission7status") == 1)
		{
			levels[7].transform.GetChild(0).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("RemoveAds") != 1)
		{
			AdsManager.SharedObject().ShowBanner();
		}
	}

	private void Update()
	{
		// Runs every frame, so a change to levelIndex switches the skybox, light and fog on the
		// next frame. Level 6 gets the alternate set and every other index gets the default set.
		if (levelIndex == 6)
		{
			RenderSettings.skybox = skybox2;
			levelLight1.SetActive(true);
			levelLight.SetActive(false);
			RenderSettings.fog = true;
		}
		else
		{
			RenderSettings.skybox = skybox1;
			levelLight1.SetActive(false);
			levelLight.SetActive(true);
			RenderSettings.fog = false;
		}
		// The play button shows only while the level window is open and the index is below 8.
		// Index 0 is always playable, and 1 to 7 need their flag. For example, levelIndex 3 with
		// mission3status 0 keeps the button hidden.
		if (levelIndex < 8 && levelsWindow.activeInHierarchy)
		{
			if (levelIndex == 0)
			{
				playBtn.SetActive(true);
			}
			else if (levelIndex == 1)
			{
				if (PlayerPrefs.GetInt("mission1status") == 1)
				{
					playBtn.SetActive(true);
					// Hiding child 0 here as well lets a level unlocked during this session show
					// as open without reloading.
					levels[1].transform.GetChild(0).gameObject.SetActive(false);
				}
				else
				{
					playBtn.SetActive(false);
				}
			}
			else if (levelIndex == 2)
			{
				if (PlayerPrefs.GetInt("mission2status") == 1)
				{
					playBtn.SetActive(true);
					levels[2].transform.GetChild(0).gameObject.SetActive(false);
				}
				else
				{
					playBtn.SetActive(false);
				}
			}
			else if (levelIndex == 3)
			{
				if (PlayerPrefs.GetInt("mission3status") == 1)
				{
					playBtn.SetActive(true);
					levels[3].transform.GetChild(0).gameObject.SetActive(false);
				}
				else
				{
					playBtn.SetActive(false);
				}
			}
			else if (levelIndex == 4)
			{
				if (PlayerPrefs.GetInt("mission4status") == 1)
				{
					playBtn.SetActive(true);
					levels[4].transform.GetChild(0).gameObject.SetActive(false);
				}
				else
				{
					playBtn.SetActive(false);
				}
			}
			else if (levelIndex == 5)
			{
				if (PlayerPrefs.GetInt("mission5status") == 1)
				{
					playBtn.SetActive(true);
					levels[5].transform.GetChild(0).gameObject.SetActive(false);
				}
				else
				{
					playBtn.SetActive(false);
				}
			}
			else if (levelIndex == 6)
			{
				if (PlayerPrefs.GetInt("mission6status") == 1)
				{
					playBtn.SetActive(true);
					levels[6].transform.GetChild(0).gameObject.SetActive(false);
				}
				else
				{
					playBtn.SetActive(false);
				}
			}
			else if (levelIndex == 7)
			{
				if (PlayerPrefs.GetInt("mission7status") == 1)
				{
					playBtn.SetActive(true);
					levels[7].transform.GetChild(0).gameObject.SetActive(false);
				}
				else
				{
					playBtn.SetActive(false);
				}
			}
		}
		else
		{
			playBtn.SetActive(false);
		}
		GC.Collect();
		// The checks below are separate ifs, not one chain, so a single press can act on more than
		// one panel.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (menuPanel.activeSelf && !settingPanel.activeSelf && !levelPanel.activeSelf && !quitPanel.activeSelf && !failPanel.activeSelf && !completePanel.activeSelf && !optionstatus)
			{
				// Invoke defers quit instead of calling it inline. The quit panel is therefore
				// still inactive when the next check runs, and the same press does not close it
				// again.
				Invoke("quit", 0f);
				AudioListener.volume = 0f;
			}
			if (quitPanel.activeSelf)
			{
				Invoke("unquit", 0f);
				AudioListener.volume = 1f;
			}
			// On the menu, Escape only closes the level panel. In a run it resumes a paused game,
			// or pauses when the player is active, touch is enabled and no result panel is
			// showing.
			if (menuPanel.activeSelf)
			{
				if (levelPanel.activeSelf)
				{
					levelPanel.SetActive(false);
				}
			}
			else if (pausePanel.activeSelf)
			{
				resumeBtnClicked_pause();
			}
			else if (!pausePanel.activeSelf && player.activeSelf && Control.isTouchable && gamePlayPanel.activeInHierarchy && !failPanel.activeInHierarchy && !completePanel.activeInHierarchy)
			{
				pauseBtnClicked_gamePlay();
				Time.timeScale = 0f;
			}
			if (settingPanel.activeSelf)
			{
				settingPanelHide();
			}
			// Closing mission info returns to level select and restores the banner unless
			// RemoveAds is 1.
			if (missionInfoPanel.activeSelf)
			{
				missionInfoPanel.SetActive(false);
				levelPanel.SetActive(true);
				levelsWindow.SetActive(true);
				BackBtn.SetActive(true);
				if (PlayerPrefs.GetInt("RemoveAds") != 1)
				{
					AdsManager.SharedObject().ShowBanner();
				}
			}
		}
		// The edge buttons are forced on each frame except at index 0 (previous) and 11 (next).
		if (levelIndex == 0)
		{
			if (prevLvlBtn.activeInHierarchy)
			{
				prevLvlBtn.SetActive(false);
			}
		}
		else
		{
			prevLvlBtn.SetActive(true);
		}
		if (levelIndex == 11)
		{
			if (nextLvlBtn.activeInHierarchy)
			{
				nextLvlBtn.SetActive(false);
			}
		}
		else
		{
			nextLvlBtn.SetActive(true);
		}
		// Tutorial hints appear only when no result, pause, skateboard or menu panel is open. Each
		// hint needs its pref to be other than 1: left/right on level 0 once isdemoStart is set,
		// jump on level 2 while CameraMovement.isJump is set, and slide on level 3 while isSlide
		// is set. In every other case all hints are hidden.
		if (!completePanel.activeInHierarchy && !failPanel.activeInHierarchy && !pausePanel.activeInHierarchy && !destroyCollision.instance.skateBoardPanel.activeInHierarchy && !menuPanel.activeSelf)
		{
			if (PlayerPrefs.GetInt("demostartupleftrightmovement") != 1 && levelIndex == 0)
			{
				if (Control.instance.movementIndexStatus == SidewayMove.RIGHT && isdemoStart)
				{
					demoCursorRight.GetComponent<Image>().sprite = spritesArrows[0];
					demoText.GetComponent<Text>().text = "SWIPE FOR RIGHT MOVE";
					demoText.SetActive(true);
					demoCursorRight.SetActive(true);
				}
				else if (Control.instance.movementIndexStatus == SidewayMove.LEFT && isdemoStart)
				{
					demoCursorLeft.GetComponent<Image>().sprite = spritesArrows[1];
					demoText.GetComponent<Text>().text = "SWIPE FOR LEFT MOVE";
					demoText.SetActive(true);
					demoCursorLeft.SetActive(true);
					demoCursorRight.SetActive(false);
				}
			}
			else if (PlayerPrefs.GetInt("demoJump") != 1 && levelIndex == 2 && CameraMovement.instance.isJump)
			{
				demoText.GetComponent<Text>().text = "SWIPE UP FOR JUMP";
				demoText.SetActive(true);
				demoCursorJump.GetComponent<Image>().sprite = spritesArrows[2];
				demoCursorJump.SetActive(true);
			}
			else if (PlayerPrefs.GetInt("demoSlide") != 1 && levelIndex == 3 && CameraMovement.instance.isSlide)
			{
				demoText.GetComponent<Text>().text = "SWIPE DOWN FOR SLIDE";
				demoText.SetActive(true);
				demoCursorSlide.GetComponent<Image>().sprite = spritesArrows[3];
				demoCursorSlide.SetActive(true);
			}
			else
			{
				demoText.SetActive(false);
				demoCursorRight.SetActive(false);
				demoCursorLeft.SetActive(false);
				demoCursorJump.SetActive(false);
				demoCursorSlide.SetActive(false);
			}
		}
		else
		{
			demoText.SetActive(false);
			demoCursorRight.SetActive(false);
			demoCursorLeft.SetActive(false);
			demoCursorJump.SetActive(false);
			demoCursorSlide.SetActive(false);
		}
		if (player.activeSelf)
		{
			UpdateDistance();
		}
		// While the gameplay panel is up, the banner and interstitial are hidden again on every
		// frame.
		if (gamePlayPanel.activeSelf)
		{
			AdsManager.SharedObject().HideBanner();
			AdsManager.SharedObject().HideHeyzapInterstitial();
		}
	}

	private void quit()
	{
		// Time freezes 0.4 seconds later through TimeScaleZero, which freezes only if the quit
		// panel or a result panel is still showing.
		quitPanel.SetActive(true);
		menuPanel.SetActive(false);
		Invoke("TimeScaleZero", 0.4f);
	}

	private void unquit()
	{
		Time.timeScale = 1f;
		quitPanel.SetActive(false);
		// Leaving the quit screen also closes the options animator, so optionstatus is false
		// again.
		optionCloseBtnClicked_menu();
		menuPanel.SetActive(true);
	}

	public void levelPanelHide()
	{
		levelPanel.SetActive(false);
	}

	public void settingBtnClicked_menu()
	{
		// Ignored while options are open. Both sliders, children 0 and 1 of the panel's first
		// child, load the current sound-effect and background levels.
		if (!optionstatus)
		{
			settingPanel.SetActive(true);
			settingPanel.transform.GetChild(0).transform.GetChild(0).GetComponent<Slider>().value = MyAudioSettings.soundEffects;
			settingPanel.transform.GetChild(0).transform.GetChild(1).GetComponent<Slider>().value = MyAudioSettings.background;
			menuPanel.SetActive(false);
		}
	}

	public void removeAdsBtnClicked_menu()
	{
	}

	public void optionOpenBtnClicked_menu()
	{
		// The animator's "menu" float is set to 1.1 to open the options and to -1.1 to close them.
		OptionparentAnimator.SetFloat("menu", 1.1f);
		OptionparentAnimator.speed = 1f;
		optionstatus = true;
	}

	public void optionCloseBtnClicked_menu()
	{
		OptionparentAnimator.SetFloat("menu", -1.1f);
		optionstatus = false;
	}

	public void shareBtnClicked_menu()
	{
		SocialNetworks.ShareURL("Crazy Traffic Skating", "https://play.google.com/store/apps/details?id=com.crazy.traffic.skating");
	}

	public void moreBtnClicked_menu()
	{
		Application.OpenURL("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");
	}

	public void contactUsBtnclicked_menu()
	{
		Application.OpenURL("mailto:admin@quabevo.com");
	}

	public void twiterBtnClicked_menu()
	{
		Application.OpenURL("https://twitter.com/quabevo24");
	}

	public void facebookBtnClicked_menu()
	{
		Application.OpenURL("https://www.facebook.com/quabevo24");
	}

	public void tapToPlayBtnClicked_menu()
	{
		levelPanel.SetActive(true);
		optionCloseBtnClicked_menu();
		// The first tap shows an interstitial once, whether or not RemoveAds suppressed it.
		if (isStartUpAd)
		{
			if (PlayerPrefs.GetInt("RemoveAds") != 1)
			{
				HZInterstitialAd.show("default");
			}
			isStartUpAd = false;
		}
	}

	public void noBtnClicked_quit()
	{
		quitPanel.SetActive(false);
		// Reverses the mute and freeze applied when Escape opened the quit screen.
		PlaySound.BgMusicCheck();
		menuPanel.SetActive(true);
		Time.timeScale = 1f;
		AudioListener.volume = 1f;
	}

	public void yesBtnClicked_quit()
	{
		Time.timeScale = 1f;
		Application.Quit();
	}

	public void settingPanelHide()
	{
		settingPanel.SetActive(false);
		menuPanel.SetActive(true);
	}

	public void playBtnClicked_level()
	{
		// Mission values are set before the info panel opens, and the level window and back button
		// are hidden behind it.
		MissionsManager.instance.setMissionsValues();
		missionInfoPanelShow();
		BackBtn.SetActive(false);
		levelsWindow.SetActive(false);
		AdsManager.SharedObject().HideBanner();
	}

	/// <summary>
	/// Invoked 3 seconds into every run start: shows the controls, enables touch input and removes
	/// the skip panel.
	/// </summary>
	private void controlspanel()
	{
		gamePlayPanel.SetActive(true);
		showGamePlay();
		Control.isTouchable = true;
		skipAnimPanel.SetActive(false);
	}

	/// <summary>
	/// Invoked 7 or 8 seconds into a run start. It hands the view back to the player camera,
	/// destroys the intro object, and advances the intro index; with three effects the index goes
	/// 0, 1, 2, 0. Setting timeScale to 1 also ends a 2x skip.
	/// </summary>
	public void controlEnable()
	{
		playerCam.SetActive(true);
		Destroy(childObj);
		if (startingCameraIndex < startingCameraEffect.Length - 1)
		{
			startingCameraIndex++;
		}
		else
		{
			startingCameraIndex = 0;
		}
		Time.timeScale = 1f;
	}

	/// <summary>
	/// trackIndex moves 2 per level, so it stays at twice levelIndex; going past the last level
	/// wraps both to 0. Only the new level's object is left active.
	/// </summary>
	public void nextBtnClicked_Level()
	{
		prevIndex = levelIndex;
		if (levelIndex < levels.Length - 1)
		{
			levelIndex++;
			CameraMovement.trackIndex += 2;
		}
		else
		{
			levelIndex = 0;
			CameraMovement.trackIndex = 0;
		}
		levels[prevIndex].SetActive(false);
		levels[levelIndex].SetActive(true);
	}

	public void previousBtnClicked_Level()
	{
		prevIndex = levelIndex;
		if (levelIndex > 0)
		{
			levelIndex--;
			CameraMovement.trackIndex -= 2;
		}
		else
		{
			// Wrapping back from index 0 lands on the last level. With 12 levels that gives
			// levelIndex 11 and trackIndex 22.
			levelIndex = levels.Length - 1;
			CameraMovement.trackIndex = levels.Length * 2 - 2;
		}
		levels[prevIndex].SetActive(false);
		levels[levelIndex].SetActive(true);
	}

	public void UpdateDistance()
	{
		// An empty distance string is shown as "0".
		if (Control.instance.getDistance().ToString() == string.Empty)
		{
			distanceText.text = "0";
		}
		else
		{
			distanceText.text = Control.instance.getDistance().ToString();
		}
	}

	public void CollectCoin()
	{
		noOfCoin++;
		// Concatenating onto an empty string turns the count into label text.
		coinText.text = string.Empty + noOfCoin;
	}

	/// <summary>
	/// Every run-start path calls this so no effect from the previous run carries over. It turns
	/// off each power-up, re-enables the colliders on the player and its cameraMovement child,
	/// switches from the complete camera back to the player camera, clears the pickup count and
	/// hides the fade.
	/// </summary>
	private void powerEffectReset()
	{
		PowerUps.instance.DoubleCoinDeactivate();
		PowerUps.instance.MagnetDeactivate();
		PowerUps.instance.BoostDeactivate();
		PowerUps.instance.JumbDeactivate();
		PowerUps.instance.CameraChangeDeactivate();
		PowerUps.instance.SlowTraficDeactivate();
		PowerUps.instance.ShieldDeactivate();
		PowerUps.isMissionComp = false;
		player.transform.FindChild("cameraMovement").GetComponent<BoxCollider>().enabled = true;
		player.GetComponent<BoxCollider>().enabled = true;
		playerCam.SetActive(true);
		completeCam.SetActive(false);
		PowerUps.noOfPowerUpsGet = 0;
		fadingObj.SetActive(false);
	}

	public void SkateBoardUseBtnClicked()
	{
		// Continuing needs skateboard status true and at least one skateboard. One is consumed
		// before the life label is refreshed, so the label shows the remaining count.
		if (PowerUps.instance.getSkateBoardStatus() && PowerUps.NoOfSkateBoard > 0)
		{
			destroyCollision.instance.selectSkateBoardForContinue();
			player.SetActive(true);
			pausePanel.SetActive(false);
			failPanel.SetActive(false);
			completePanel.SetActive(false);
			showGamePlay();
			PowerUps.instance.SkateBoardUse();
			destroyCollision.instance.isDead = false;
			lifeText.text = PowerUps.instance.NoOfSkateBoardAvailable().ToString();
			Time.timeScale = 1f;
			PlaySound.BgMusicCheck();
			powerEffectReset();
		}
	}

	/// <summary>
	/// Same continue path as the skateboard button, but without the availability check and without
	/// consuming a skateboard.
	/// </summary>
	public void purchaselife()
	{
		destroyCollision.instance.selectSkateBoardForContinue();
		player.SetActive(true);
		pausePanel.SetActive(false);
		failPanel.SetActive(false);
		completePanel.SetActive(false);
		showGamePlay();
		destroyCollision.instance.isDead = false;
		lifeText.text = PowerUps.instance.NoOfSkateBoardAvailable().ToString();
		Time.timeScale = 1f;
		PlaySound.BgMusicCheck();
		powerEffectReset();
	}

	public void pauseBtnClicked_gamePlay()
	{
		hideGamePlay();
		PlaySound.PauseBgMusic();
		CameraMovement.instance.index1 = 0;
		pausePanel.SetActive(true);
		AudioListener.volume = 0f;
		// Coin objects tagged canvasCoins are hidden while paused.
		GameObject[] canvasCoins = GameObject.FindGameObjectsWithTag("canvasCoins");
		for (int i = 0; i < canvasCoins.Length; i++)
		{
			canvasCoins[i].SetActive(false);
		}
		Time.timeScale = 0f;
		StartCoroutine("adsShow");
	}

	public void resumeBtnClicked_pause()
	{
		Time.timeScale = 1f;
		pausePanel.SetActive(false);
		showGamePlay();
		PlaySound.BgMusicCheck();
		AudioListener.volume = 1f;
		AdsManager.SharedObject().HideBanner();
	}

	/// <summary>
	/// Restarts the current level from the spawn point and runs the intro again: controls return
	/// after 3 seconds and the player camera after 8.
	/// </summary>
	public void restartBtnClicked_pasue()
	{
		AudioListener.volume = 1f;
		Time.timeScale = 1f;
		player.transform.position = level_1_player_Position.position;
		player.GetComponentInChildren<CameraMovement>().enableTrack();
		player.GetComponent<Control>().setForce();
		player.GetComponent<Control>().resetDistance();
		player.GetComponentInChildren<CameraMovement>().StartTimeVehicle();
		if (!player.activeSelf)
		{
			player.SetActive(true);
		}
		player.GetComponent<Control>().setForce();
		player.GetComponent<Control>().resetDistance();
		powerEffectReset();
		MissionsManager.instance.setMissionsValues();
		pausePanel.SetActive(false);
		Control.isTouchable = false;
		playerCam.SetActive(false);
		// An intro still running ends here, so its pending controlEnable cannot end this one.
		CancelInvoke("controlEnable");
		Destroy(childObj);
		childObj = Instantiate(startingCameraEffect[startingCameraIndex]);
		childObj.transform.parent = player.transform;
		Invoke("controlEnable", 8f);
		Invoke("controlspanel", 3f);
		PlaySound.BgMusicCheck();
		CameraMovement.instance.index1 = 0;
		BackBtn.SetActive(true);
		isdemoStart = false;
		AdsManager.SharedObject().HideBanner();
	}

	public void menuBtnClicked_pause()
	{
		pausePanel.SetActive(false);
		gamePlayPanel.SetActive(false);
		menuPanel.SetActive(true);
		showMenuCanvas();
		Time.timeScale = 1f;
		player.SetActive(false);
		player.transform.position = level_1_player_Position.position;
		PlaySound.BgMusicCheck();
		CameraMovement.instance.index1 = 0;
		BackBtn.SetActive(true);
		AudioListener.volume = 1f;
		// Returning to the menu always resets to level 0, with the track index at 0 and only
		// levels[0] active.
		levelIndex = 0;
		CameraMovement.trackIndex = 0;
		for (int i = 0; i < levels.Length; i++)
		{
			if (i == levelIndex)
			{
				levels[i].SetActive(true);
			}
			else
			{
				levels[i].SetActive(false);
			}
		}
		isdemoStart = false;
		if (PlayerPrefs.GetInt("RemoveAds") != 1)
		{
			AdsManager.SharedObject().ShowBanner();
			AdsManager.SharedObject().HideHeyzapInterstitial();
		}
	}

	public void nextBtnClicked_complete()
	{
		completePanel.SetActive(false);
		gamePlayPanel.SetActive(false);
		player.SetActive(false);
		completeCam.SetActive(false);
		menuPanel.SetActive(true);
		showMenuCanvas();
		levelPanel.SetActive(true);
		player.transform.position = level_1_player_Position.position;
		Time.timeScale = 1f;
		PlaySound.BgMusicCheck();
		// Goes back to level select and then steps to the next level. It wraps to level 0 after
		// the last one, exactly as the next button does.
		nextBtnClicked_Level();
		CameraMovement.instance.index1 = 0;
		BackBtn.SetActive(true);
		// Colliders on every mission car are switched back on for the next attempt.
		for (int i = 0; i < MissionsManager.instance.objCars.Length; i++)
		{
			MissionsManager.instance.objCars[i].GetComponent<BoxCollider>().enabled = true;
		}
		if (PlayerPrefs.GetInt("RemoveAds") != 1)
		{
			AdsManager.SharedObject().ShowBanner();
			AdsManager.SharedObject().HideHeyzapInterstitial();
		}
	}

	public void menuBtnClicked_complete()
	{
		AudioListener.volume = 1f;
		completePanel.SetActive(false);
		gamePlayPanel.SetActive(false);
		menuPanel.SetActive(true);
		showMenuCanvas();
		player.SetActive(false);
		player.transform.position = level_1_player_Position.position;
		completeCam.SetActive(false);
		Time.timeScale = 1f;
		PlaySound.BgMusicCheck();
		CameraMovement.instance.index1 = 0;
		BackBtn.SetActive(true);
		levelIndex = 0;
		CameraMovement.trackIndex = 0;
		for (int i = 0; i < levels.Length; i++)
		{
			if (i == levelIndex)
			{
				levels[i].SetActive(true);
			}
			else
			{
				levels[i].SetActive(false);
			}
		}
		if (PlayerPrefs.GetInt("RemoveAds") != 1)
		{
			AdsManager.SharedObject().ShowBanner();
			AdsManager.SharedObject().HideHeyzapInterstitial();
		}
	}

	/// <summary>
	/// Replays the level with the same 3-second and 8-second intro timing as a restart, and marks
	/// the mission as started.
	/// </summary>
	public void replayBtnclicked_complete()
	{
		CameraMovement.instance.index1 = 0;
		Time.timeScale = 1f;
		player.transform.position = level_1_player_Position.position;
		if (!player.activeSelf)
		{
			player.SetActive(true);
		}
		player.GetComponentInChildren<CameraMovement>().enableTrack();
		player.GetComponentInChildren<CameraMovement>().StartTimeVehicle();
		player.GetComponent<Control>().setForce();
		player.GetComponent<Control>().resetDistance();
		powerEffectReset();
		MissionsManager.instance.setMissionsValues();
		completePanel.SetActive(false);
		MissionsManager.isStartMission = true;
		Control.isTouchable = false;
		playerCam.SetActive(false);
		childObj = Instantiate(startingCameraEffect[startingCameraIndex]);
		childObj.transform.parent = player.transform;
		Invoke("controlEnable", 8f);
		Invoke("controlspanel", 3f);
		PlaySound.BgMusicCheck();
		BackBtn.SetActive(true);
		for (int i = 0; i < MissionsManager.instance.objCars.Length; i++)
		{
			MissionsManager.instance.objCars[i].GetComponent<BoxCollider>().enabled = true;
		}
		AdsManager.SharedObject().HideBanner();
		AdsManager.SharedObject().HideHeyzapInterstitial();
	}

	public void retryBtnClicked_fail()
	{
		Time.timeScale = 1f;
		destroyCollision.instance.ragdoll_Cam_hide();
		player.transform.position = level_1_player_Position.position;
		if (!player.activeSelf)
		{
			player.SetActive(true);
		}
		player.GetComponent<Control>().setForce();
		player.GetComponent<Control>().resetDistance();
		player.GetComponentInChildren<CameraMovement>().enableTrack();
		player.GetComponentInChildren<CameraMovement>().StartTimeVehicle();
		powerEffectReset();
		MissionsManager.instance.setMissionsValues();
		failPanel.SetActive(false);
		Control.isTouchable = false;
		playerCam.SetActive(false);
		// An intro still running ends here, so its pending controlEnable cannot end this one.
		CancelInvoke("controlEnable");
		Destroy(childObj);
		childObj = Instantiate(startingCameraEffect[startingCameraIndex]);
		childObj.transform.parent = player.transform;
		// A retry hands back the player camera after 7 seconds instead of 8, and also zeroes the
		// mission jump counter.
		Invoke("controlEnable", 7f);
		Invoke("controlspanel", 3f);
		PlaySound.BgMusicCheck();
		MissionsManager.noOfJumpsDone = 0;
		CameraMovement.instance.index1 = 0;
		BackBtn.SetActive(true);
		AdsManager.SharedObject().HideBanner();
		AdsManager.SharedObject().HideHeyzapInterstitial();
	}

	public void menuBtnCliked_fail()
	{
		failPanel.SetActive(false);
		menuPanel.SetActive(true);
		showMenuCanvas();
		player.SetActive(false);
		player.transform.position = level_1_player_Position.position;
		destroyCollision.instance.ragdoll_Cam_hide();
		Time.timeScale = 1f;
		PlaySound.BgMusicCheck();
		BackBtn.SetActive(true);
		levelIndex = 0;
		CameraMovement.trackIndex = 0;
		for (int i = 0; i < levels.Length; i++)
		{
			if (i == levelIndex)
			{
				levels[i].SetActive(true);
			}
			else
			{
				levels[i].SetActive(false);
			}
		}
		if (PlayerPrefs.GetInt("RemoveAds") != 1)
		{
			AdsManager.SharedObject().ShowBanner();
			AdsManager.SharedObject().HideHeyzapInterstitial();
		}
	}

	public void failPanelShow()
	{
		failPanel.SetActive(true);
		hideGamePlay();
		destroyCollision.instance.isDead = false;
		// Time freezes 4 seconds later on levels 0 to 5 and 5 seconds later on higher levels. If
		// the player continues or retries first, TimeScaleZero finds no result panel open and
		// leaves time running.
		if (levelIndex <= 5)
		{
			Invoke("TimeScaleZero", 4f);
		}
		else
		{
			Invoke("TimeScaleZero", 5f);
		}
		StartCoroutine("adsShow");
	}

	private void TimeScaleZero()
	{
		// Coin references are cleared unless the quit panel is the reason for the freeze.
		if (!quitPanel.activeSelf)
		{
			CoinCollider.instance.destroyCoinRefArr();
		}
		if (failPanel.activeSelf || completePanel.activeSelf || pausePanel.activeSelf || quitPanel.activeSelf)
		{
			Time.timeScale = 0f;
		}
	}

	public void completePanelShow()
	{
		completePanel.SetActive(true);
		if (levelIndex <= 5)
		{
			Invoke("TimeScaleZero", 4f);
		}
		else
		{
			Invoke("TimeScaleZero", 5f);
		}
		StartCoroutine("adsShow");
	}

	public void completePanelShow_MissionComp()
	{
		// Fades, hides the controls, and opens the complete panel 0.7 seconds later.
		fadingObj.SetActive(true);
		hideGamePlay();
		Invoke("completePanelShow", 0.7f);
		// Unlocks are chained. Finishing level 0 sets mission1status, and finishing level k (1 to
		// 6) sets mission k+1 only if mission k is already set. For example, levelIndex 2 with
		// mission2status 1 sets mission3status and opens levels[3]. Levels above 6 write nothing.
		if (levelIndex == 0)
		{
			PlayerPrefs.SetInt("mission1status", 1);
			levels[1].transform.GetChild(0).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("mission1status") == 1 && levelIndex == 1)
		{
			PlayerPrefs.SetInt("mission2status", 1);
			levels[2].transform.GetChild(0).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("mission2status") == 1 && levelIndex == 2)
		{
			PlayerPrefs.SetInt("mission3status", 1);
			levels[3].transform.GetChild(0).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("mission3status") == 1 && levelIndex == 3)
		{
			PlayerPrefs.SetInt("mission4status", 1);
			levels[4].transform.GetChild(0).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("mission4status") == 1 && levelIndex == 4)
		{
			PlayerPrefs.SetInt("mission5status", 1);
			levels[5].transform.GetChild(0).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("mission5status") == 1 && levelIndex == 5)
		{
			PlayerPrefs.SetInt("mission6status", 1);
			levels[6].transform.GetChild(0).gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("mission6status") == 1 && levelIndex == 6)
		{
			PlayerPrefs.SetInt("mission7status", 1);
			levels[7].transform.GetChild(0).gameObject.SetActive(false);
		}
	}

	public void hidePlayer()
	{
		player.SetActive(false);
	}

	public void hideGamePlay()
	{
		gamePlayPanel.SetActive(false);
	}

	public void showGamePlay()
	{
		gamePlayPanel.SetActive(true);
	}

	public void hideMenuCanvas()
	{
		CanvasBG.SetActive(false);
		cameraBG.SetActive(false);
		cameraTrafic.SetActive(false);
	}

	public void showMenuCanvas()
	{
		CanvasBG.SetActive(true);
		cameraBG.SetActive(true);
		cameraTrafic.SetActive(true);
	}

	public void missionInfoPanelShow()
	{
		missionInfoPanel.SetActive(true);
	}

	/// <summary>
	/// Starts a run from the mission info panel. It hides the menus, resets the player at the spawn
	/// point, and plays the intro. Touch returns after 3 seconds, the left/right hints are allowed
	/// after 4, and the player camera returns after 8.
	/// </summary>
	public void missionInfoPanelhide()
	{
		missionInfoPanel.SetActive(false);
		skipAnimPanel.SetActive(true);
		levelPanel.SetActive(false);
		menuPanel.SetActive(false);
		hideMenuCanvas();
		player.transform.position = level_1_player_Position.position;
		player.SetActive(true);
		player.GetComponentInChildren<CameraMovement>().enableTrack();
		player.GetComponent<Control>().setForce();
		player.GetComponent<Control>().resetDistance();
		player.GetComponentInChildren<CameraMovement>().StartTimeVehicle();
		MissionsManager.instance.setMissionsValues();
		powerEffectReset();
		Control.isTouchable = false;
		playerCam.SetActive(false);
		// An intro still running ends here, so its pending controlEnable cannot end this one.
		CancelInvoke("controlEnable");
		Destroy(childObj);
		childObj = Instantiate(startingCameraEffect[startingCameraIndex]);
		childObj.transform.parent = player.transform;
		MissionsManager.isStartMission = true;
		Invoke("controlEnable", 8f);
		Invoke("controlspanel", 3f);
		Invoke("demostart", 4f);
		// The level window is switched back on now so it is already showing on the next return to
		// level select.
		levelsWindow.SetActive(true);
		AdsManager.SharedObject().HideHeyzapInterstitial();
	}

	/// <summary>
	/// It yields 20 times before showing the banner and interstitial, unless RemoveAds is 1.
	/// Callers start it right after showing a panel.
	/// </summary>
	private IEnumerator adsShow()
	{
		for (int i = 0; i < 20; i++)
		{
			yield return new WaitForSeconds(0f);
		}
		if (PlayerPrefs.GetInt("RemoveAds") != 1)
		{
			AdsManager.SharedObject().ShowBanner();
			HZInterstitialAd.show("default");
		}
	}

	private void demostart()
	{
		isdemoStart = true;
	}

	public void skipAnim()
	{
		// Doubles game speed during the intro; controlEnable sets it back to 1.
		Time.timeScale = 2f;
	}

	public void ObjectivShowHide()
	{
		// Each of the four panels has four objective rows under its first child. The first
		// noOfObjectiv rows are shown and the rest hidden, so 2 shows rows 0 and 1. Any value of 4
		// or more shows all four rows.
		for (int i = 0; i < 4; i++)
		{
			if (i < MissionsManager.noOfObjectiv)
			{
				completePanel.transform.GetChild(0).transform.GetChild(i).gameObject.SetActive(true);
				failPanel.transform.GetChild(0).transform.GetChild(i).gameObject.SetActive(true);
				pausePanel.transform.GetChild(0).transform.GetChild(i).gameObject.SetActive(true);
				missionInfoPanel.transform.GetChild(0).transform.GetChild(i).gameObject.SetActive(true);
			}
			else
			{
				completePanel.transform.GetChild(0).transform.GetChild(i).gameObject.SetActive(false);
				failPanel.transform.GetChild(0).transform.GetChild(i).gameObject.SetActive(false);
				pausePanel.transform.GetChild(0).transform.GetChild(i).gameObject.SetActive(false);
				missionInfoPanel.transform.GetChild(0).transform.GetChild(i).gameObject.SetActive(false);
			}
		}
	}
}
