/*
 * Every clip plays through the one shared AudioSource with PlayOneShot, so sounds overlap rather
 * than cut each other off. Clips and the source are assigned from outside; SceneBuilder loads them
 * from Resources/Audio.
 */
using UnityEngine;

/// <summary>
/// Plays the game's short sounds, one clip for each kind, through one AudioSource.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager current;

    public AudioSource source;
    public AudioClip buttonSound;
    public AudioClip coinSound;
    public AudioClip weaponSound;
    public AudioClip bestScoreSound;
    public AudioClip zombiHitSound;
    public AudioClip zombiDeathSound;
    public AudioClip freeGiftSound;
    public AudioClip prizeMachineSound;
    /// <summary>
    /// Indexed by an enemy's Data.startSound; entry 0 is never played.
    /// </summary>
    public AudioClip[] startSounds;

    void Awake()
    {
        current = this;
    }

    public void PlayButton() { source.PlayOneShot(buttonSound); }

    public void PlayCoin() { source.PlayOneShot(coinSound); }

    public void PlayWeapon() { source.PlayOneShot(weaponSound); }

    public void PlayBestSocreSound() { source.PlayOneShot(bestScoreSound); }

    public void PlayZombiHitSoundSound() { source.PlayOneShot(zombiHitSound); }

    public void PlayZombiDeathSoundSound() { source.PlayOneShot(zombiDeathSound); }

    public void PlayFreeGiftSoundSound() { source.PlayOneShot(freeGiftSound); }

    public void PlayPrizeMachineSound() { source.PlayOneShot(prizeMachineSound); }

    /// <summary>
    /// type indexes startSounds directly: SceneBuilder's zombies pass 1 or 2, entry 0 holds null,
    /// and any value past the array's end throws.
    /// </summary>
    public void PlayStartSound(int type) { source.PlayOneShot(startSounds[type]); }

    public void PlayReferenceSound(AudioClip clip) { source.PlayOneShot(clip); }
}
