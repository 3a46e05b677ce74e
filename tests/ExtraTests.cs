/*
 * Covers the pieces around the main run: volume settings carried over to a second start, the
 * printed "ad:" lines, coin rotation, the shadow animator, the fade scripts and the TexturePacker
 * scripts in edit mode. Each test builds its own Play, drives it with tap, slide, swipe, key and
 * wait commands, and reads either the printed output or object state directly. Some tests call
 * game methods such as shadowDisableNow directly, or toggle Engine.editMode, to reach cases that
 * commands alone do not reach.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Settings and sound, ads, the small scripts and the TexturePacker scripts.
/// </summary>
public class ExtraTests {

	[Fact]
	public void SettingsSlidersStoreTheVolumesForTheNextStart()
	{
		// The directory is kept and keep is set so the second Play, started in the same directory,
		// reads what the first one stored.
		string directory;
		using (Play play = new Play()) {
			directory = play.directory;
			play.keep = true;
			Assert.Contains("panel settingPanel", play.Run("tap settingBtnClicked_menu", "show"));
			Assert.Equal(1, Play.Object("soundSlider").GetComponent<Slider>().value);
			Assert.Equal(1, Play.Object("musicSlider").GetComponent<Slider>().value);
			// slide hands a value to the named handler: sound effects go to 0.3 and music to 0.
			play.Run("slide PlaySound.SoundVolumeChange 0.3", "slide PlaySound.musicVolumeChange 0");
			// Music at 0 silences the Sound object's AudioSource and stores offmusic as 1.
			Assert.Equal(0, Play.Object("Sound").GetComponent<AudioSource>().volume);
			Assert.Equal(1, PlayerPrefs.GetInt("offmusic"));
			Assert.Contains("panel menuPanel", play.Run("tap settingPanelHide", "show"));
			Assert.True(PlaySound.audioEffect.isPlaying);
			// After going into the quit dialog and back out with No, audioEffect is stopped while
			// music is 0; in the second session, with music at 0.5, the same round trip leaves it
			// playing.
			play.Run("key escape", "wait 1", "tap noBtnClicked_quit");
			Assert.False(PlaySound.audioEffect.isPlaying);
		}
		using (Play play = new Play(false, directory)) {
			// Before any tap, the second start already has the first session's values: sound
			// effects 0.3 and music 0.
			Assert.Equal(0.3f, MyAudioSettings.soundEffects);
			Assert.Equal(0, MyAudioSettings.background);
			Assert.Equal(0, PlaySound.audioEffect.volume);
			play.Run("tap settingBtnClicked_menu");
			Assert.Equal(0.3f, Play.Object("soundSlider").GetComponent<Slider>().value);
			play.Run("slide PlaySound.musicVolumeChange 0.5", "tap settingPanelHide", "key escape", "wait 1", "tap noBtnClicked_quit");
			// Raising the music to 0.5 sets offmusic back to 0.
			Assert.Equal(0, PlayerPrefs.GetInt("offmusic"));
			Assert.True(PlaySound.audioEffect.isPlaying);
		}
	}

	[Fact]
	public void BannerShowsOnTheMenuAndPanelsAndHidesDuringPlay()
	{
		using Play play = new Play(false, null, "int frsttimegame 1", "int lifeskater 0");
		UnityEngine.Random.InitState(1);
		// play.printed holds what start-up printed; the menu's banner is at the top.
		Assert.Contains("ad: AdMob banner shown (top)", play.printed);
		// Going from level select into a run hides the banner; escaping back shows it again.
		Assert.Contains("ad: AdMob banner hidden", play.Run("tap tapToPlayBtnClicked_menu", "tap playBtnClicked_level"));
		Assert.Contains("ad: AdMob banner shown", play.Run("key escape"));
		play.Run("wait 0.1", "tap playBtnClicked_level", "tap missionInfoPanelhide");
		// Three seconds into the run, nothing starting with "ad:" is printed.
		Assert.DoesNotContain("ad:", play.Run("wait 3"));
		play.RideUntilGone(30, "trafic");
		// Within 7 s of the crash, the banner returns and an interstitial is shown.
		string printed = play.Run("wait 7");
		Assert.Contains("ad: AdMob banner shown", printed);
		Assert.Contains("ad: Heyzap interstitial shown", printed);
	}

	[Fact]
	public void MediationButtonsEachShowTheirAd()
	{
		using Play play = new Play();
		string printed = play.Run("tap Mediationbanner", "tap Mediationbanner", "tap HideMediationbanner", "tap MediationAD", "tap InterstitialAD");
		// Five taps give four lines, compared in order, so one of the two Mediationbanner taps
		// prints nothing.
		Assert.Equal(new[] { "ad: Heyzap banner shown (top)", "ad: Heyzap banner hidden", "ad: Heyzap mediation test suite shown", "ad: Heyzap interstitial shown (default)" }, printed.Trim().Split('\n'));
		printed = play.Run("tap HideAdmobbanner", "tap Admobbanner", "tap AdmobInterstital", "tap HideAdmobInterstitial", "tap ChartboostInterstital", "tap LeadboltInterstital", "tap HeyzapInterstital", "tap unityAd");
		// Eight taps give seven lines; by the order of the lines, HideAdmobInterstitial is the tap
		// that prints nothing.
		Assert.Equal(new[] { "ad: AdMob banner hidden", "ad: AdMob banner shown (top)", "ad: AdMob interstitial shown", "ad: Chartboost interstitial shown", "ad: Leadbolt interstitial shown", "ad: Heyzap interstitial shown", "ad: Unity Ads video shown" }, printed.Trim().Split('\n'));
	}

	[Fact]
	public void CoinsTurnAtTheirDegreesPerSecond()
	{
		using Play play = new Play();
		UnityEngine.Random.InitState(3);
		play.StartRun();
		play.Ride(20, () => Array.Exists(CameraMovement.instance.coinStraight, group => group.activeSelf));
		// Seed 3 brings a straight coin group into play; the first child of the first active group
		// is the coin that is measured.
		Transform coin = Array.Find(CameraMovement.instance.coinStraight, group => group.activeSelf).transform.GetChild(0);
		Vector3 before = coin.TransformDirection(Vector3.forward);
		play.Run("wait 0.5");
		Vector3 after = coin.TransformDirection(Vector3.forward);
		// The flat dot product of the two forward vectors is the cosine of the turn between them.
		// A quarter turn in 0.5 s, for example at 180 degrees a second, gives cos 90° = 0, checked
		// to 2 decimal places; a 270-degree turn would give the same value.
		Assert.Equal(Math.Cos(Math.PI / 2), before.x * after.x + before.z * after.z, 2);
	}

	[Fact]
	public void ShadowAnimatorStopsOnItsEventAndAJumpStartsItAgain()
	{
		using Play play = new Play();
		UnityEngine.Random.InitState(3);
		play.StartRun();
		play.Run("wait 3.1");
		Animator shadow = Play.Object("shadow").GetComponent<Animator>();
		// shadowDisableNow is called directly, in place of the animation event that would call it.
		shadow.GetComponent<shadowDisable>().shadowDisableNow();
		Assert.False(shadow.enabled);
		play.Run("swipe up");
		Assert.True(shadow.enabled);
	}

	[Fact]
	public void FadeInAndFadeOutTakeTurns()
	{
		using Play play = new Play();
		play.CompleteLevelZero();
		GameObject fading = Play.Object("fadingObj");
		Assert.True(fading.activeSelf);
		Assert.True(fading.GetComponent<Fade_In>().enabled);
		// The GUI stub keeps the color the fade sets, so an alpha below 1 shows the fade-in has
		// started.
		Assert.True(GUI.color.a < 1);
		play.Ride(15, () => fading.GetComponent<Fade_Out>().enabled);
		Assert.False(fading.GetComponent<Fade_In>().enabled);
		// Once Fade_Out is on, Fade_In is off and GUI.depth has been left at -10.
		Assert.Equal(-10, GUI.depth);
		// Replay hides the fading object and resets it to Fade_In on and Fade_Out off, ready for
		// the next completion.
		play.Run("tap replayBtnclicked_complete");
		Assert.False(fading.activeSelf);
		Assert.True(fading.GetComponent<Fade_In>().enabled);
		Assert.False(fading.GetComponent<Fade_Out>().enabled);
	}

	[Fact]
	public void AnimationApiTestStopsItsAnimationAtFrameFour()
	{
		using Play play = new Play(true);
		// inspect prints the named object's component fields as "Type.field = value".
		string printed = play.Run("inspect Sprite Animation API Test Object");
		Assert.Contains("TPSpriteAnimationEx.frame = 4", printed);
		Assert.Contains("TPSpriteAnimationEx.isPlaying = False", printed);
	}

	[Fact]
	public void MyMeshTextureSetsTheAtlasInEditModeOnly()
	{
		using Play play = new Play();
		GameObject playing = new GameObject("playing");
		playing.AddComponent<Renderer>();
		playing.AddComponent<MyMeshTexture>().tx = MyTextures.t_share;
		// Engine.Frame runs a single frame. Outside edit mode, Application.isPlaying is true in
		// the stub and atlas stays null.
		Engine.Frame();
		Assert.Null(playing.GetComponent<MyMeshTexture>().atlas);

		// With editMode set, the stub's Application.isPlaying becomes false, and the same script
		// then fills atlas, texture and the renderer's shared material.
		Engine.editMode = true;
		GameObject editing = new GameObject("editing");
		Renderer renderer = editing.AddComponent<Renderer>();
		MyMeshTexture mesh = editing.AddComponent<MyMeshTexture>();
		mesh.tx = MyTextures.t_share;
		Engine.Frame();
		Assert.Equal("TutorialAtlasMaterial", renderer.sharedMaterial.name);
		Assert.Equal("TutorialAtlas", mesh.atlas);
		Assert.Equal("t_share", mesh.texture);
	}
}
