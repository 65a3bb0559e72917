/*
 * Keeps one sound manager alive across scene loads: the first instance stays and starts the menu
 * music, and later copies destroy themselves. Effects play on the first idle source in
 * soundsources; if every source is busy, the sound is dropped.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
    public static SoundManager instance;
    public AudioSource mainMusic;
    public AudioSource[] soundsources;
    public AudioClip[] effects;
    public bool mainMusicOn;

    void Awake()
    {
        if (instance == null)
        {
            DontDestroyOnLoad(this.gameObject);
            instance = this;
            StartMainMusic();
        }
        else
        {
            if (instance != this)
            {
                Destroy(this.gameObject);
            }
            
        }
    }
    void StartMainMusic()
    {
        mainMusicOn = true;
        // Clips are indexed by Enums.Sounds values, so the effects array order must follow that
        // enum.
        mainMusic.clip = effects[(int)Enums.Sounds.MenuMusic];
        mainMusic.Play();
    }
    public void PlaySound(Enums.Sounds audio)
    {
        foreach (var audys in soundsources)
        {
            if (!audys.isPlaying)
            {
                audys.clip = effects[(int)audio];
                audys.Play();
                break;
            }
        }
    }

    public void MainMusicOnOff()
    {
        if (mainMusicOn)
        {
            mainMusic.Stop();
            mainMusicOn = false;
        }
        else
        {
            mainMusic.Play();
            mainMusicOn = true;
        }
    }


}
