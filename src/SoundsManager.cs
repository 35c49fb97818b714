/*
 * Plays the game's sounds on one audio source and its music on another. Sound off mutes the sound
 * source; music off stops the music.
 */
using UnityEngine;

public class SoundsManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first SoundsManager to wake; a later one leaves it unchanged, so other scripts'
    /// calls always reach that first instance.
    /// </summary>
    public static SoundsManager instance;
    public AudioSource soundSource, musicSource;
    public AudioClip buttonClickClip, popUpClip, coinClip, coinCollectionClip, playerStepClip, reachDestinationClip, killClip, diceThrowClip;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public void PlayUIButtonClickSound()
    {
        // PlayOneShot lets clips overlap instead of cutting off one that is still playing, and
        // muting the sound source silences these one-shots too.
        soundSource.PlayOneShot(buttonClickClip);
    }

    public void PopUpSoundSound()
    {
        soundSource.PlayOneShot(popUpClip);
    }

    public void PlayCoinSound()
    {
        soundSource.PlayOneShot(coinClip);
    }

    public void PlayCoinCollectionSound()
    {
        soundSource.PlayOneShot(coinCollectionClip);
    }

    public void PlayPlayerStepSound()
    {
        soundSource.PlayOneShot(playerStepClip);
    }

    public void ReachDestinationSound()
    {
        soundSource.PlayOneShot(reachDestinationClip);
    }

    public void PlayKillSound()
    {
        soundSource.PlayOneShot(killClip);
    }

    public void PlayDiceThrowSounds()
    {
        soundSource.PlayOneShot(diceThrowClip);
    }

    public void SoundOn()
    {
        soundSource.mute = false;
    }

    public void SoundOff()
    {
        // Only the sound source is muted; music plays on its own source, so it keeps going until
        // MusicOff stops it.
        soundSource.mute = true;
    }

    public void MusicOn()
    {
        // Play after Stop starts the music clip again from its beginning, not from where it was
        // stopped.
        musicSource.Play();
    }

    public void MusicOff()
    {
        musicSource.Stop();
    }
}
