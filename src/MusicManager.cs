/*
 * Drives one AudioSource that switches between menu, game and glass clips, storing the mute state
 * as a musicVolume preference that toggling sets to 0 or 0.6. SetSound applies the volume and sets
 * NotAllowSound, which PlaySound checks. The Play methods always swap the clip but restart
 * playback only when volume is nonzero.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour
{    
    public bool soundOn = false;

    public AudioClip gameSound;
    public AudioClip menuSound;
    public AudioClip glassSound;
    public static MusicManager current = null;
    private AudioSource source;
    private float volume;
    private bool NotAllowSound;    
    private float maxVolume = 0.6f;

    void Awake()
    {
        // Every Awake overwrites current, so the newest instance wins.
        current = this;        
        source = GetComponent<AudioSource>();
        // Runs while volume is still 0, so it only selects the menu clip; SetSound below starts it
        // if sound is on.
        PlayMenu();

        if (PlayerPrefs.HasKey("musicVolume"))
        {
            volume = PlayerPrefs.GetFloat("musicVolume");
        }
        else
        {
            volume = maxVolume;
        }
        
        // With soundOn false, the saved preference is ignored and the music starts muted.
        if (!soundOn)
        {
            volume = 0.0f;
        }
        
        SetSound();
    }

    public void PlayGlass()
    {
        source.clip = glassSound;
        // The clip is swapped even when muted, so a later SwitchSound plays the most recently
        // chosen clip.
        if (volume == 0.0f)
        {
            return;
        }
        source.Stop();
        source.Play();
    }

    public void PlayGame()
    {
        source.clip = gameSound;
        if (volume == 0.0f)
        {
            return;
        }
        source.Stop();
        source.Play();
    }

    public void PlayMenu()
    {
        source.clip = menuSound;
        if (volume == 0.0f)
        {
            return;
        }
        source.Stop();
        source.Play();
    }
    
    public void SwitchSound()
    {
        if (volume == 0.0f)
        {
            volume = maxVolume;
        }
        else
        {
            volume = 0.0f;
        }

        PlayerPrefs.SetFloat("musicVolume", volume);
        PlayerPrefs.Save();        
        SetSound();
    }

    public void StopSound()
    {
        source.volume = 0.0f;
        source.Stop();
    }

    public void PlaySound()
    {
        if (NotAllowSound)
        {
            return;
        }
        
        // Uses maxVolume rather than the saved volume.
        source.volume = maxVolume;
        source.Play();
    }
    
    void SetSound()
    {
        if (volume == 0.0f)
        {
            NotAllowSound = true;
            source.Stop();
        }
        else
        {
            NotAllowSound = false;
            source.Play();
        }

        source.volume = volume;
    }

    public bool SoundOn()
    {
        if (volume == 0)
        {
            return false;
        }
        return true;
    }
}
