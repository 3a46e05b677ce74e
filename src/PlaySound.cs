/*
 * Manages the shared background audio source and button sounds, and saves slider-set volumes to
 * player preferences. Awake publishes this object's AudioSource as the static audioEffect, then
 * plays or pauses it by the stored background level. The static helpers and MyAudioSettings use
 * that source, so this Awake must run before they do. The offmusic and isgamestartupstatus
 * preference flags set the source's minDistance every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlaySound : MonoBehaviour {
    public static AudioSource audioEffect;
    public AudioClip buttonClickSound;
    public AudioSource menu;
    public AudioSource gamePlay;

    void Start() {
        // GetInt yields 0 when the key was never saved, so this runs on first launch only and then
        // marks startup done.
        if (PlayerPrefs.GetInt ("isgamestartupstatus") == 0) {
            GetComponent<AudioSource>().minDistance = 1f;
            PlayerPrefs.SetInt ("isgamestartupstatus", 1);	
        }
    }

    void Update() {
        // Checked every frame, so a muted slider (offmusic 1) takes effect as soon as the
        // preference changes.
        if (PlayerPrefs.GetInt("offmusic") == 1 && PlayerPrefs.GetInt("isgamestartupstatus") != 0) {
            GetComponent<AudioSource>().minDistance = 0f;
        } else {
            GetComponent<AudioSource>().minDistance = 1f;
        }
    }

    void Awake() {
        audioEffect = transform.gameObject.GetComponent<AudioSource>();
        BgMusicCheck();
    }

    void OnEnable()
    {
        audioEffect.volume = MyAudioSettings.background;
    }

    public static void PlayEffect(AudioSource audioSrc, AudioClip clip, float volume)
    {
        audioSrc.PlayOneShot(clip, volume);
    }


    // This is for playing sound at given location with given volume without instantiating the AudioSource
    public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1)
    {
          AudioSource.PlayClipAtPoint(clip, position, volume);
    }

    //This is for monitoring the background music volume 
    public static void BgMusicCheck()
    {
        // A level of zero pauses the source; any positive level plays it.
        if (MyAudioSettings.background > 0) {
            audioEffect.Play();
        } else {
            audioEffect.Pause();
        }  
    }
    public static void PauseBgMusic()
    {
        audioEffect.Pause();
    }

    public void PlayButtonSound()
    {
        if (MyAudioSettings.soundEffects > 0f) {
             AudioSource.PlayClipAtPoint(buttonClickSound, transform.position, MyAudioSettings.soundEffects);
        }   
    }

    //This is for setting up sound effect volume
    public void SoundVolumeChange(Slider slider)
    {
        MyAudioSettings.soundEffects = slider.value;
        PlayerPrefs.SetFloat("SFX", MyAudioSettings.soundEffects);
        PlayerPrefs.Save();
    }
    //This is for setting up background music
    public void musicVolumeChange(Slider slider)
    {
        MyAudioSettings.background = slider.value;
        menu.volume =  MyAudioSettings.background;
        PlayerPrefs.SetFloat("BackgroundSound",MyAudioSettings.background);
        PlayerPrefs.Save();
        // A zero slider also records offmusic, which Update reads to change minDistance.
        if (slider.value == 0f) {
            PlayerPrefs.SetInt("offmusic",1);
        } else {
            PlayerPrefs.SetInt("offmusic",0);
        }
    }

}
