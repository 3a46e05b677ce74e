// The game scene, created in code in place of Unity's scene file: the objects, names, tags,
// children, components and references that the scripts look up, placed where the numbers in the
// scripts put them. No art: assets are named placeholders.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class Host {
	/// <summary>
	/// Height of the road surface: the start point, skater, spawn points, coin points, segment end
	/// triggers and intro cameras all use it as their y.
	/// </summary>
	const float ground = 2.287f;

	/// <summary>
	/// These are kept as fields so that BuildTestCanvas can give the same skater and start point to
	/// the older controller; Build must therefore run first, as Host.Load does.
	/// </summary>
	GameObject skater;
	Transform startPoint;

	/// <summary>
	/// Lanes of the spawn points and traffic, left to right; the skater rides at -3.45, -2.15
	/// and -0.9.
	/// </summary>
	float[] lanes = { -3.3f, -2.15f, -1f };

	/// <summary>
	/// Builds the main scene in dependency order and wires each script by assigning its public
	/// fields directly. Every Button and Slider call also records a Widget, and that record is the
	/// only way Execute's tap and slide commands can reach a script method.
	/// </summary>
	void Build()
	{
		// The ads manager is set up before the menu asks it for a banner.
		GameObject adsObject = Make("MediationADS", null);
		// Each ad method gets a button under the active root adsObject, so a command such as "tap
		// MediationAD" always finds it on screen.
		MediationADS ads = adsObject.AddComponent<MediationADS>();
		foreach (string method in new[] { "MediationAD", "InterstitialAD", "Mediationbanner", "HideMediationbanner", "AdmobInterstital", "HideAdmobInterstitial", "Admobbanner", "HideAdmobbanner", "ChartboostInterstital", "LeadboltInterstital", "HeyzapInterstital", "unityAd" })
			Button(adsObject, ads, method);

		// PowerUps sets its instance in Start, before the scripts below read it.
		PowerUps powerUps = Make("PowerUps", null).AddComponent<PowerUps>();

		// The Sound object's own AudioSource becomes the menu music, while gameplay music plays
		// from a separate child source.
		GameObject soundObject = Make("Sound", null);
		AudioSource music = soundObject.AddComponent<AudioSource>();
		PlaySound sound = soundObject.AddComponent<PlaySound>();
		soundObject.AddComponent<MyAudioSettings>();
		sound.menu = music;
		sound.gamePlay = Make("gamePlayMusic", soundObject).AddComponent<AudioSource>();
		sound.buttonClickSound = Asset<AudioClip>("buttonClick");

		// Created before the skater, so destroyCollision.instance is the skater's.
		GameObject destroyer = Make("destroyCollider", null);
		destroyCollision trailing = destroyer.AddComponent<destroyCollision>();
		// Trigger box centered on the object: 8 wide, 6 high and 1 deep.
		Box(destroyer, 0, 0, 8, 6, 1, true);

		startPoint = Make("level_1_player_Position", null, -2.15f, ground, -10).transform;
		// The skater starts exactly on the start point: middle lane at x -2.15, ground height, z
		// -10.
		skater = Make("FemaleSkaterWithBoardCustom", null, -2.15f, ground, -10);
		skater.AddComponent<Animation>();
		// Solid box 0.6 by 0.8 by 0.6, centered 0.85 above the skater's origin; MissionsManager
		// later receives this same collider as playerCollider.
		BoxCollider skaterBox = Box(skater, 0.85f, 0, 0.6f, 0.8f, 0.6f, false);
		skater.AddComponent<Rigidbody>();
		Control control = skater.AddComponent<Control>();
		destroyCollision crash = skater.AddComponent<destroyCollision>();
		control.asrc = skater.AddComponent<AudioSource>();
		control.JumpSound = Make("jumpSound", skater).AddComponent<AudioSource>();
		control.startForce = 20;
		// The road script lives on a child of the skater, with a trigger cube of 0.5 centered one
		// unit up, and is passed to BuildRoad below.
		GameObject mover = Make("cameraMovement", skater);
		CameraMovement road = mover.AddComponent<CameraMovement>();
		Box(mover, 1, 0, 0.5f, 0.5f, 0.5f, true);
		Make("Bip01", skater);
		// Placed 3 up and 6 behind the skater, the same offset as cameraNormalPosition, so the
		// camera starts exactly at its normal power-up spot.
		GameObject playerCam = Make("playerCamera", skater, 0, 3, -6);
		playerCam.tag = "MainCamera";
		Camera playerCamera = playerCam.AddComponent<Camera>();
		control.shadow = Make("shadow", skater);
		control.shadow.AddComponent<Animator>();
		control.shadow.AddComponent<shadowDisable>();
		// Set at height 0.85, the same height as the center of the skater's box.
		road.objecthurdlescheck = Make("objecthurdlescheck", skater, 0, 0.85f, 0).transform;
		// Reparented only once the skater exists; the local offset then puts it 8 behind the
		// skater, so at the start its world z is -10 - 8 = -18.
		destroyer.transform.parent = skater.transform;
		destroyer.transform.localPosition = new Vector3(0, 0, -8);

		powerUps.camera = playerCamera;
		powerUps.cameraNormalPosition = Make("cameraNormalPosition", skater, 0, 3, -6).transform;
		// Each row of angles is a local (x, y, z) offset from the skater; row 2, for example,
		// gives a camera position 6 up and 4 behind.
		powerUps.cameraPositions = new Transform[5];
		float[,] angles = { { -3, 4, -6 }, { 3, 4, -6 }, { 0, 6, -4 }, { 0, 2, -8 }, { 0, 3, -9 } };
		for (int i = 0; i < 5; i++)
			powerUps.cameraPositions[i] = Make("cameraPosition" + i, skater, angles[i, 0], angles[i, 1], angles[i, 2]).transform;
		// Effects start hidden; Hidden returns its argument, so creating, hiding and assigning fit
		// on one line.
		powerUps.magnetEffect = Hidden(Make("magnetEffect", skater));
		powerUps.doubleCoinEffect = Hidden(Make("doubleCoinEffect", skater));
		powerUps.boostEffect = Hidden(Make("boostEffect", skater));
		powerUps.shieldEffect = Hidden(Make("shieldEffect", skater));
		powerUps.jumpEffect = Hidden(Make("jumpEffect", skater));
		powerUps.magnetHand = Hidden(Make("magnetHand", skater));
		powerUps.magetSound = Asset<AudioClip>("magnet");
		powerUps.doubleCoinSound = Asset<AudioClip>("doubleCoin");
		powerUps.boostSound = Asset<AudioClip>("boost");
		powerUps.jumpSound = Asset<AudioClip>("jump");
		powerUps.shieldSound = Asset<AudioClip>("shield");
		powerUps.traficSlowSound = Asset<AudioClip>("traficSlow");

		GameControllerNew game = Make("GameManager", null).AddComponent<GameControllerNew>();
		MissionsManager missions = Make("MissionsManager", null).AddComponent<MissionsManager>();
		game.player = skater;
		game.level_1_player_Position = startPoint;
		game.playerCam = playerCam;
		// The complete and death cameras are both tagged MainCamera but start hidden; the
		// background and traffic cameras stay active and untagged.
		game.completeCam = Hidden(MakeCamera("completeCamera", true));
		GameObject deathCam = Hidden(MakeCamera("deathCamera", true));
		game.cameraBG = MakeCamera("cameraBG", false);
		game.cameraTrafic = MakeCamera("cameraTrafic", false);
		game.startingCameraEffect = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			// The three intro cameras line up across the lanes: x = -2.15 + 2 * (i - 1) gives
			// -4.15, -2.15 and -0.15. All three sit at y 6.287 (4 above ground) and z -22, set on
			// the object that Engine.Prefab returns.
			game.startingCameraEffect[i] = Engine.Prefab(MakeCamera("introCamera" + (i + 1), true));
			game.startingCameraEffect[i].transform.position = new Vector3(-2.15f + 2 * (i - 1), ground + 4, -22);
		}
		game.levelLight = Make("levelLight", null);
		game.levelLight1 = Hidden(Make("levelLight1", null));
		game.skybox1 = Asset<Material>("skybox1");
		game.skybox2 = Asset<Material>("skybox2");
		// Any code that indexes spritesArrows depends on this order: right, left, up, down.
		game.spritesArrows = new[] { Asset<Sprite>("arrowRight"), Asset<Sprite>("arrowLeft"), Asset<Sprite>("arrowUp"), Asset<Sprite>("arrowDown") };
		missions.complete_Cam = game.completeCam.GetComponent<Camera>();
		missions.player_Cam = playerCamera;
		missions.playerCollider = skaterBox;
		missions.check = Asset<Sprite>("check");
		missions.uncheck = Asset<Sprite>("uncheck");

		// Both collision scripts get the same two cameras, but each pass of the loop makes its own
		// FemaleSkater01C through Engine.Prefab, so there are two ragdoll objects.
		foreach (destroyCollision script in new[] { trailing, crash }) {
			script.player_Ragdoll = Engine.Prefab(Make("FemaleSkater01C", null));
			script.playerCam = playerCam;
			script.deathCam = deathCam;
		}

		// One object carries both fades: Fade_In enabled, Fade_Out disabled, both using one
		// texture. The whole object starts hidden.
		GameObject fading = Make("fadingObj", null);
		Fade_In fadeIn = fading.AddComponent<Fade_In>();
		Fade_Out fadeOut = fading.AddComponent<Fade_Out>();
		fadeOut.enabled = false;
		fadeIn.fadeTexture = fadeOut.fadeTexture = Asset<Texture>("fade");
		game.fadingObj = Hidden(fading);

		// BuildRoad is what creates road.Cars, so MissionsManager can only be given the array
		// after this call.
		BuildRoad(road);
		missions.objCars = road.Cars;
		Make("CoinMegnetSpikes", null).AddComponent<ParticleSystem>();

		// The panels hang under Canvas; CanvasBG is a separate root and holds none of them.
		GameObject canvas = Make("Canvas", null);
		game.CanvasBG = Make("CanvasBG", null);
		// menuPanel is the only panel of the main scene that starts active. Every other panel
		// starts hidden, so Press reports its buttons as not on screen until a script shows the
		// panel.
		game.menuPanel = Panel("menuPanel", canvas, true);
		game.lifeText = Label("lifeText", game.menuPanel);
		// Each button object is named after its method, so the tap command uses the method name,
		// for example "tap tapToPlayBtnClicked_menu".
		Buttons(game.menuPanel, game, "settingBtnClicked_menu", "tapToPlayBtnClicked_menu", "optionOpenBtnClicked_menu");
		GameObject drawer = Make("optionsDrawer", game.menuPanel);
		game.OptionparentAnimator = drawer.AddComponent<Animator>();
		Buttons(drawer, game, "optionCloseBtnClicked_menu", "shareBtnClicked_menu", "moreBtnClicked_menu", "contactUsBtnclicked_menu", "twiterBtnClicked_menu", "facebookBtnClicked_menu", "removeAdsBtnClicked_menu");

		game.quitPanel = Panel("quitPanel", canvas, false);
		Buttons(game.quitPanel, game, "noBtnClicked_quit", "yesBtnClicked_quit");

		game.settingPanel = Panel("settingPanel", canvas, false);
		GameObject sliders = Make("sliders", game.settingPanel);
		// The slider objects are named soundSlider and musicSlider, but Press matches on the
		// method. The command is therefore "slide SoundVolumeChange 0.5", which sets the value and
		// then calls the method.
		Slider(sliders, "soundSlider", sound, "SoundVolumeChange");
		Slider(sliders, "musicSlider", sound, "musicVolumeChange");
		Button(game.settingPanel, game, "settingPanelHide");

		game.levelPanel = Panel("levelPanel", canvas, false);
		game.levelsWindow = Make("levelsWindow", game.levelPanel);
		// Only level1 starts visible, and a lock shows on every level but the first. For i = 0 the
		// lock is hidden and the level shown; for i = 3 the lock is shown and the level hidden.
		game.levels = new GameObject[8];
		for (int i = 0; i < 8; i++) {
			game.levels[i] = Make("level" + (i + 1), game.levelsWindow);
			game.levels[i].AddComponent<Image>().sprite = Asset<Sprite>("level" + (i + 1));
			Make("lock", game.levels[i]).SetActive(i > 0);
			game.levels[i].SetActive(i == 0);
		}
		// The previous, next and play buttons sit inside levelsWindow, while the back button sits
		// directly on levelPanel.
		game.prevLvlBtn = Button(game.levelsWindow, game, "previousBtnClicked_Level");
		game.nextLvlBtn = Button(game.levelsWindow, game, "nextBtnClicked_Level");
		game.playBtn = Button(game.levelsWindow, game, "playBtnClicked_level");
		game.BackBtn = Button(game.levelPanel, game, "levelPanelHide");

		game.missionInfoPanel = Panel("missionInfoPanel", canvas, false);
		// Goals returns images whose parent is the new "goals" holder. missionInfoPanel therefore
		// gets that holder rather than the panel, and the four slot images themselves are not
		// kept.
		missions.missionInfoPanel = Goals(game.missionInfoPanel, "goal")[0].transform.parent.gameObject;
		Button(game.missionInfoPanel, game, "missionInfoPanelhide");
		game.skipAnimPanel = Panel("skipAnimPanel", canvas, false);
		Button(game.skipAnimPanel, game, "skipAnim");

		game.gamePlayPanel = Panel("gamePlayPanel", canvas, false);
		game.distanceText = Label("distanceText", game.gamePlayPanel);
		game.coinText = Label("coinText", game.gamePlayPanel);
		Button(game.gamePlayPanel, game, "pauseBtnClicked_gamePlay");
		// Eight power-up timers, each starting hidden with a maximum of 10.
		powerUps.slider_Magnet = Timer("slider_Magnet", game.gamePlayPanel);
		powerUps.slider_DoubleCoin = Timer("slider_DoubleCoin", game.gamePlayPanel);
		powerUps.slider_Boost = Timer("slider_Boost", game.gamePlayPanel);
		powerUps.slider_Jump = Timer("slider_Jump", game.gamePlayPanel);
		powerUps.slider_Shield = Timer("slider_Shield", game.gamePlayPanel);
		powerUps.slider_Trafic = Timer("slider_Trafic", game.gamePlayPanel);
		powerUps.slider_Camera = Timer("slider_Camera", game.gamePlayPanel);
		powerUps.slider_ReduceSpeed = Timer("slider_ReduceSpeed", game.gamePlayPanel);
		// A plain hidden object with no Button and no Widget entry, so no command can press it.
		powerUps.reduceSpeedSwitchBtn = Hidden(Make("reduceSpeedSwitchBtn", game.gamePlayPanel));

		game.pausePanel = Panel("pausePanel", canvas, false);
		// The pause, fail and complete panels each get their own four goal slots, assigned to
		// MissionsManager's m1Img to m4Img fields with no suffix, with _f and with _c.
		Image[] slots = Goals(game.pausePanel, "pauseGoal");
		missions.m1Img = slots[0];
		missions.m2Img = slots[1];
		missions.m3Img = slots[2];
		missions.m4Img = slots[3];
		// Method names stay exactly as the game script spells them, because Press looks each one
		// up by reflection on this exact string.
		Buttons(game.pausePanel, game, "resumeBtnClicked_pause", "restartBtnClicked_pasue", "menuBtnClicked_pause");
		game.failPanel = Panel("failPanel", canvas, false);
		slots = Goals(game.failPanel, "failGoal");
		missions.m1Img_f = slots[0];
		missions.m2Img_f = slots[1];
		missions.m3Img_f = slots[2];
		missions.m4Img_f = slots[3];
		Buttons(game.failPanel, game, "retryBtnClicked_fail", "menuBtnCliked_fail");
		game.completePanel = Panel("completePanel", canvas, false);
		slots = Goals(game.completePanel, "completeGoal");
		missions.m1Img_c = slots[0];
		missions.m2Img_c = slots[1];
		missions.m3Img_c = slots[2];
		missions.m4Img_c = slots[3];
		Buttons(game.completePanel, game, "nextBtnClicked_complete", "replayBtnclicked_complete", "menuBtnClicked_complete");

		// The panel's own Slider has a maximum of 5 and no Widget, so no slide command reaches it.
		GameObject skateBoardPanel = Panel("skateBoardPanel", canvas, false);
		skateBoardPanel.AddComponent<Slider>().maxValue = 5;
		panelLifeEnable countdown = skateBoardPanel.AddComponent<panelLifeEnable>();
		countdown.skateUseTxt = Label("skateUseTxt", skateBoardPanel);
		countdown.radialSlider = Make("radialSlider", skateBoardPanel).AddComponent<Image>();
		skateBoardPanel.AddComponent<skateBoardUse>().noOfSkate = Label("noOfSkate", skateBoardPanel);
		Button(skateBoardPanel, game, "SkateBoardUseBtnClicked");
		// The trailing collision script and the skater's collision script share this one panel.
		trailing.skateBoardPanel = crash.skateBoardPanel = skateBoardPanel;

		game.demoCursorRight = Hidden(Make("demoCursorRight", canvas));
		game.demoCursorLeft = Hidden(Make("demoCursorLeft", canvas));
		game.demoCursorJump = Hidden(Make("demoCursorJump", canvas));
		game.demoCursorSlide = Hidden(Make("demoCursorSlide", canvas));
		foreach (GameObject cursor in new[] { game.demoCursorRight, game.demoCursorLeft, game.demoCursorJump, game.demoCursorSlide })
			cursor.AddComponent<Image>();
		// These labels under the canvas start hidden, so Show lists none of them until a script
		// activates them; congratsText already holds its message.
		game.demoText = Hidden(Label("demoText", canvas).gameObject);
		missions.congratsText = Hidden(Label("congratsText", canvas, "CONGRATULATIONS").gameObject);
		missions.levelUpText = Hidden(Label("levelUpText", canvas).gameObject);
		GameObject effectsText = Hidden(Label("effectsCollectionText", canvas).gameObject);
		effectsText.AddComponent<Animator>();

		// Nine power-ups, each a parent holding one pickup.
		GameObject life = Engine.Prefab(Make("Canvas_Life", null));
		// The order of kinds fixes each power-up's index in road.powerUps, from 0 for Jump to 8
		// for clock.
		string[] kinds = { "Jump", "Coin_Double", "Skate_Life", "Power_Boost", "Magnet", "Shield", "Trafic", "Cam", "clock" };
		road.powerUps = new GameObject[kinds.Length];
		// Each parent starts hidden while its pickup child stays active, tagged powerUps and given
		// a 0.8 trigger cube. All nine triggers share one Canvas_Life object and one effects text.
		for (int i = 0; i < kinds.Length; i++) {
			road.powerUps[i] = Hidden(Make("powerUp_" + kinds[i], null));
			GameObject pickup = Make(kinds[i], road.powerUps[i]);
			pickup.tag = "powerUps";
			Box(pickup, 0, 0, 0.8f, 0.8f, 0.8f, true);
			powerUpsTrigger trigger = pickup.AddComponent<powerUpsTrigger>();
			trigger.skateLifeObj = life;
			trigger.effectsCollectionText = effectsText;
		}
	}

	/// <summary>
	/// The eight track segments with their end triggers and spawn points, the segments laid
	/// behind the even ones, and the pools of cars, coins and hurdles.
	/// </summary>
	void BuildRoad(CameraMovement road)
	{
		road.trackPosition = Make("trackPosition", null).transform;
		// Segment starts along z. Lengths are shared by pairs: segments 2n and 2n+1 take
		// lengths[n], so segments 4 and 5 are both 171.08 long.
		float[] starts = { 0, 115.24f, 133.45f, 325.84f, 113.62f, 284.7f, 143.62f, 302.73f };
		float[] behind = { -115.24f, -58.9f, -57.5f, -15.48f };
		float[] lengths = { 115.24f, 192.39f, 171.08f, 159.11f };
		road.track = new GameObject[8];
		road.trackPrevious = new GameObject[8];
		for (int i = 0; i < 8; i++) {
			float length = lengths[i / 2];
			GameObject segment = road.track[i] = Make("track" + i, null, 0, 0, starts[i]);
			// End trigger 20 by 20 by 1 at the segment's far end (z = length, at ground height);
			// even segments name it "track 2 end" and odd ones "track 4 end".
			Box(Make(i % 2 == 0 ? "track 2 end" : "track 4 end", segment, 0, ground, length), 0, 0, 20, 20, 1, true);
			float[] sections = { 0.25f, 0.5f, 0.75f, 0.9f };
			// Segments 4 and 5 get four rows of spawn points and the rest get three, at 25, 50, 75
			// and 90 percent of the length. For i = 4 and p = 3 the row is E5_P4 at z = 171.08 *
			// 0.9 = 153.972.
			for (int p = 0; p < (i == 4 || i == 5 ? 4 : 3); p++) {
				string name = "E" + (i + 1) + "_P" + (p + 1);
				List<GameObject> points = new List<GameObject>();
				foreach (float x in lanes)
					points.Add(Make(name, segment, x, ground, length * sections[p]));
				// GetField finds only a public field with this exact name; without one it returns
				// null and SetValue throws. CameraMovement must therefore declare E1_P1 to E8_P3
				// plus E5_P4 and E6_P4, each receiving three points, one per lane.
				typeof(CameraMovement).GetField(name).SetValue(road, points.ToArray());
			}
			// Pairs of coin points: the even one in the middle lane, the odd one at a side.
			List<GameObject> coins = new List<GameObject>();
			// Eight pairs, spaced length / 8 apart and starting 2 units in. On the 115.24 segment,
			// k = 4 lands at 57.62 + 2 = 59.62; the side coin sits at -3.3 for even k and -1 for
			// odd k.
			for (int k = 0; k < 8; k++) {
				coins.Add(Make("coinPath", segment, lanes[1], ground, length * k / 8 + 2));
				coins.Add(Make("coinPath", segment, lanes[k % 2 == 0 ? 0 : 2], ground, length * k / 8 + 2));
			}
			// Segment i fills the field coinPath_2(i+1), from coinPath_2 for segment 0 up to
			// coinPath_16 for segment 7, each with 16 points.
			typeof(CameraMovement).GetField("coinPath_" + 2 * (i + 1)).SetValue(road, coins.ToArray());
			// Only even segments get a trackPrevious object, placed at behind[i / 2] (segment 2 at
			// -58.9); the odd entries of the array stay null.
			if (i % 2 == 0)
				road.trackPrevious[i] = Make("trackPrevious" + i, null, 0, 0, behind[i / 2]);
		}

		// Cars: carAI drives them; carAI1 drives Cars[3] through parentObj.
		road.Cars = new GameObject[22];
		for (int i = 0; i < road.Cars.Length; i++) {
			// Every sixth car from index 3 is big: Car_Big_3, Car_Big_9, Car_Big_15 and
			// Car_Big_21. Big cars get a solid box 1 wide, 2.4 high and 8 deep; the others get 0.9
			// by 1.6 by 4.
			bool big = i % 6 == 3;
			GameObject car = road.Cars[i] = Hidden(Make(big ? "Car_Big_" + i : "Car_" + i, null));
			car.tag = "trafic";
			Box(car, big ? 1 : 0.6f, 0, big ? 1 : 0.9f, big ? 2.4f : 1.6f, big ? 8 : 4, false);
			// Turn indicators start hidden at local z -2, half a unit to each side of the car.
			GameObject left = Hidden(Make("leftIndicator", car, -0.5f, 0.5f, -2));
			GameObject right = Hidden(Make("rightIndicator", car, 0.5f, 0.5f, -2));
			// Index 3 is also the first big car.
			if (i == 3) {
				carAI1 driver = car.AddComponent<carAI1>();
				driver.parentObj = car.transform;
				driver.leftIndigator = left;
				driver.rightIndigator = right;
			}
			else {
				carAI driver = car.AddComponent<carAI>();
				driver.leftIndigator = left;
				driver.rightIndigator = right;
			}
		}

		// All 120 coins (24 rows of 5) share this one effect object, and each coin gets its own
		// sound asset named coin.
		GameObject effect = Engine.Prefab(Make("coinEffect", null));
		effect.AddComponent<ParticleSystem>();
		road.coinStraight = new GameObject[24];
		for (int i = 0; i < road.coinStraight.Length; i++) {
			road.coinStraight[i] = Hidden(Make("coinStraight" + i, null));
			for (int c = 0; c < 5; c++) {
				// Coins in a row sit 2 apart from z 0 to 8, 0.7 above the row's origin, each with
				// a 0.6 trigger cube.
				GameObject coin = Make("USD 1", road.coinStraight[i], 0, 0.7f, 2 * c);
				coin.AddComponent<SpriteRenderer>();
				coin.AddComponent<MyRotation>().yRotation = 180;
				Box(coin, 0, 0, 0.6f, 0.6f, 0.6f, true);
				CoinCollider pickup = coin.AddComponent<CoinCollider>();
				pickup.coinPrefeb = effect;
				pickup.coinSound = Asset<AudioClip>("coin");
			}
		}

		// A riding skater hits the solid "Cube" first; a jump passes over a low one, a slide
		// under a high one, into the trigger behind it.
		road.hurdle_Jump = Hurdles("hurdle_Jump", 3, ("Cube", 0.3f, 0, 1, 2, false), ("VLCCube", 1.4f, 1.6f, 3.2f, 1.2f, true));
		// In the jump hurdle the solid cube spans y -0.2 to 0.8; here it spans y 0.9 to 2.9. Both
		// triggers span y -0.2 to 3.0 and z 1.0 to 2.2, starting just where the solid cube's depth
		// of 2 ends.
		road.hurdle_Slide = Hurdles("hurdle_Slide", 4, ("Cube", 1.9f, 0, 2, 2, false), ("DownSliderCube", 1.4f, 1.6f, 3.2f, 1.2f, true));
		// The road blocker's solid bar spans only y 0.65 to 0.95. Its triggers lie above it (1.1
		// to 2.9) and below it (-0.2 to 0.6), at z 1.0 to 2.2.
		road.hurdle_Jump_RoadBlocker = Hurdles("hurdle_Jump_RoadBlocker", 3, ("Cube", 0.8f, 0, 0.3f, 2, false), ("RoadBlocker2", 2, 1.6f, 1.8f, 1.2f, true), ("RoadBlocker1", 0.2f, 1.6f, 0.8f, 1.2f, true));
	}

	/// <summary>
	/// Parts are boxes 1.1 wide, given as (name, center y, center z, height, depth, trigger).
	/// </summary>
	GameObject[] Hurdles(string name, int count, params (string name, float y, float z, float height, float depth, bool trigger)[] parts)
	{
		// Each copy (hurdle_Jump0, hurdle_Jump1 and so on) starts hidden while its parts stay
		// active; every part is tagged Hurdle and is 1.1 wide.
		GameObject[] hurdles = new GameObject[count];
		for (int i = 0; i < count; i++) {
			hurdles[i] = Hidden(Make(name + i, null));
			foreach (var part in parts) {
				GameObject piece = Make(part.name, hurdles[i]);
				piece.tag = "Hurdle";
				Box(piece, part.y, part.z, 1.1f, part.height, part.depth, part.trigger);
			}
		}
		return hurdles;
	}

	/// <summary>
	/// The older controller and level picker on a second canvas, and the sprite animation test
	/// object.
	/// </summary>
	void BuildTestCanvas()
	{
		// With the test canvas, some method names sit on two script types: SkateBoardUseBtnClicked
		// on GameControllerNew and GameController, and previousBtnClicked_Level and
		// nextBtnClicked_Level on GameControllerNew and MenuController. Press then refuses them
		// until the type is named, as in "tap MenuController.nextBtnClicked_Level".
		GameController old = Make("OldGameController", null).AddComponent<GameController>();
		GameObject canvas = Make("TestCanvas", null);
		old.player = skater;
		old.level_1_player_Position = startPoint;
		old.playerDeadBody = Hidden(Make("deadBody", null));
		old.on = Asset<Sprite>("on");
		old.off = Asset<Sprite>("off");

		old.menuPanel = Panel("oldMenuPanel", canvas, true);
		old.lifeTxt = Label("oldLifeTxt", old.menuPanel);
		Buttons(old.menuPanel, old, "settingBtnClicked", "playBtnClicked", "quitDialogShow", "moreBtnClicked", "shareBtnClicked", "removeAdsBtnClicked", "fbBtnClicked", "shopBtnClicked", "LifeBtnClicked");
		old.settingPanel = Panel("oldSettingPanel", canvas, false);
		// The sound switch starts out showing the on sprite.
		Button(old.settingPanel, old, "switchSoundBtn").GetComponent<Image>().sprite = old.on;
		Button(old.settingPanel, old, "backBtnClickedSetting");
		old.quitPanel = Panel("oldQuitPanel", canvas, false);
		Buttons(old.quitPanel, old, "noBtnClickedQuit", "yesBtnClickedQuit");

		old.levelPanel = Panel("oldLevelPanel", canvas, false);
		old.level = Make("levelPicture", old.levelPanel).AddComponent<Image>();
		old.level_info = Label("levelName", old.levelPanel);
		old.level_sprite = new Sprite[8];
		old.level_name = new string[8];
		for (int i = 0; i < 8; i++) {
			old.level_sprite[i] = Asset<Sprite>("level" + (i + 1));
			old.level_name[i] = "Level " + (i + 1);
		}
		Buttons(old.levelPanel, old, "previousBtnClickedLevel", "nextBtnClickedLevel", "letsPlayBtnClicked", "backBtnClickedLevel");

		old.gamePlayPanel = Panel("oldGamePlayPanel", canvas, false);
		old.scoreText = Label("scoreText", old.gamePlayPanel);
		old.coinText = Label("oldCoinText", old.gamePlayPanel);
		old.SkateText = Label("SkateText", old.gamePlayPanel);
		Buttons(old.gamePlayPanel, old, "pauseBtnClicked", "failPanelShow", "completePanelShow");
		// The controller receives each toggle's label Text, created as the button's child and
		// holding the power-up's name.
		old.magnetTxt = Toggle(old.gamePlayPanel, old, "magnetBtnClicked", "MAGNET");
		old.doubleCoinTxt = Toggle(old.gamePlayPanel, old, "DoubleCoinBtnClicked", "DOUBLE COIN");
		old.fastRunTxt = Toggle(old.gamePlayPanel, old, "FastSecureBtnClicked", "BOOST");
		old.jumpTxt = Toggle(old.gamePlayPanel, old, "JumpBtnClicked", "JUMP");
		old.cameraTxt = Toggle(old.gamePlayPanel, old, "CameraBtnClicked", "CAMERA");
		old.slowCarTxt = Toggle(old.gamePlayPanel, old, "SlowCarBtnClicked", "SLOW CARS");
		old.shieldTxt = Toggle(old.gamePlayPanel, old, "ShieldBtnClicked", "SHIELD");

		old.pausePanel = Panel("oldPausePanel", canvas, false);
		// restartBtnClicked and menuBtnCliked appear on three panels of the same script. Press
		// accepts this and presses the first one that is active.
		Buttons(old.pausePanel, old, "resumeBtnClicked", "restartBtnClicked", "menuBtnCliked");
		old.failPanel = Panel("oldFailPanel", canvas, false);
		old.distanceFail = Label("distanceFail", old.failPanel);
		old.coinFail = Label("coinFail", old.failPanel);
		old.scoreFail = Label("scoreFail", old.failPanel);
		Buttons(old.failPanel, old, "restartBtnClicked", "menuBtnCliked", "SkateBoardUseBtnClicked");
		old.completePanel = Panel("oldCompletePanel", canvas, false);
		old.distanceComplete = Label("distanceComplete", old.completePanel);
		old.coinComplete = Label("coinComplete", old.completePanel);
		old.scoreComplete = Label("scoreComplete", old.completePanel);
		Buttons(old.completePanel, old, "restartBtnClicked", "menuBtnCliked");

		// Each level picture fades together with its first child.
		GameObject pictures = Make("levelPictures", canvas);
		MenuController picker = pictures.AddComponent<MenuController>();
		picker.level_Sprite = new GameObject[8];
		// Only the first level picture starts visible, and each picture has a frame Image as its
		// single child.
		for (int i = 0; i < 8; i++) {
			picker.level_Sprite[i] = Make("levelPicture" + (i + 1), pictures);
			picker.level_Sprite[i].AddComponent<Image>();
			Make("frame", picker.level_Sprite[i]).AddComponent<Image>();
			picker.level_Sprite[i].SetActive(i == 0);
		}
		Buttons(pictures, picker, "previousBtnClicked_Level", "nextBtnClicked_Level");

		GameObject spriteTest = Make("Sprite Animation API Test Object", null);
		// The animation component and its test script share one object.
		spriteTest.AddComponent<AnimationApiTest>().anim = spriteTest.AddComponent<TPSpriteAnimationEx>();
	}

	/// <summary>
	/// The parent is set before the local position, so x, y and z are relative to the parent; for a
	/// root object they are world coordinates.
	/// </summary>
	static GameObject Make(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject gameObject = new GameObject(name);
		if (parent != null)
			gameObject.transform.parent = parent.transform;
		gameObject.transform.localPosition = new Vector3(x, y, z);
		return gameObject;
	}

	static GameObject Hidden(GameObject gameObject)
	{
		gameObject.SetActive(false);
		return gameObject;
	}

	/// <summary>
	/// An asset is an empty object of the type that carries only its name.
	/// </summary>
	static T Asset<T>(string name) where T : UnityEngine.Object, new()
	{
		return new T { name = name };
	}

	/// <summary>
	/// The center's x is always 0; width runs along x, height along y and depth along z.
	/// </summary>
	static BoxCollider Box(GameObject gameObject, float centerY, float centerZ, float width, float height, float depth, bool trigger)
	{
		BoxCollider box = gameObject.AddComponent<BoxCollider>();
		box.center = new Vector3(0, centerY, centerZ);
		box.size = new Vector3(width, height, depth);
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// The main argument controls only the MainCamera tag.
	/// </summary>
	static GameObject MakeCamera(string name, bool main)
	{
		GameObject gameObject = Make(name, null);
		gameObject.AddComponent<Camera>();
		if (main)
			gameObject.tag = "MainCamera";
		return gameObject;
	}

	static GameObject Panel(string name, GameObject canvas, bool active)
	{
		GameObject panel = Make(name, canvas);
		panel.AddComponent<Image>();
		panel.SetActive(active);
		return panel;
	}

	static Text Label(string name, GameObject parent, string text = "")
	{
		Text label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// A button wired to the script's public method.
	/// </summary>
	GameObject Button(GameObject parent, MonoBehaviour target, string method)
	{
		// The object takes the method name, which is what Show and Inspect print. The Widget
		// records the target script, which Press uses to find and invoke the method.
		GameObject button = Make(method, parent);
		button.AddComponent<Button>();
		button.AddComponent<Image>();
		widgets.Add(new Widget { gameObject = button, target = target, method = method });
		return button;
	}

	void Buttons(GameObject parent, MonoBehaviour target, params string[] methods)
	{
		foreach (string method in methods)
			Button(parent, target, method);
	}

	/// <summary>
	/// Unlike Button, the object's name and the method differ here, and only the method is recorded
	/// for Press.
	/// </summary>
	void Slider(GameObject parent, string name, MonoBehaviour target, string method)
	{
		GameObject slider = Make(name, parent);
		slider.AddComponent<Slider>();
		widgets.Add(new Widget { gameObject = slider, target = target, method = method });
	}

	/// <summary>
	/// A power-up's countdown slider, hidden until the power-up starts.
	/// </summary>
	static GameObject Timer(string name, GameObject parent)
	{
		GameObject timer = Hidden(Make(name, parent));
		timer.AddComponent<Slider>().maxValue = 10;
		return timer;
	}

	/// <summary>
	/// Four goal slots under the panel's first child, each an Image with its Text as child 0.
	/// </summary>
	static Image[] Goals(GameObject panel, string name)
	{
		// Each slot's Text is its only child, so it is child 0; the holder is the panel's first
		// child only when the panel had no children before.
		GameObject holder = Make("goals", panel);
		Image[] slots = new Image[4];
		for (int i = 0; i < 4; i++) {
			slots[i] = Make(name + (i + 1), holder).AddComponent<Image>();
			Label(name + "Text" + (i + 1), slots[i].gameObject);
		}
		return slots;
	}

	/// <summary>
	/// A power-up toggle of the test canvas: the button with its label as a child.
	/// </summary>
	Text Toggle(GameObject parent, MonoBehaviour target, string method, string label)
	{
		// Returns the label rather than the button, so callers keep the Text they will change.
		return Label(method + "Label", Button(parent, target, method), label);
	}
}
