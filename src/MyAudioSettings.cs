/*
 * Holds game-wide volume levels, defaulting to full, and on Start restores any saved levels from
 * player preferences.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyAudioSettings : MonoBehaviour {
    public static float background = 1f;
    public static float soundEffects = 1f;

    // Use this for initialization
    void Start () {
        if (PlayerPrefs.HasKey ("SFX")) {
            soundEffects = PlayerPrefs.GetFloat ("SFX");
        }
        if (PlayerPrefs.HasKey ("BackgroundSound")) {
            background = PlayerPrefs.GetFloat ("BackgroundSound");
            // Relies on PlaySound.Awake having already assigned the shared audioEffect source.
            PlaySound.audioEffect.volume = background;
        }
	}
}
