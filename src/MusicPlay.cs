/*
 * Plays the menu and in-game background tracks and two sound effects, all gated by
 * SoundManager.self.IsSound. The two background tracks never play together: starting one stops the
 * other.
 */
using UnityEngine;

public class MusicPlay : MonoBehaviour {
    public static MusicPlay self;
    public AudioSource mainBackSound;
    public AudioSource gameBackSound;
    public AudioSource jumpSound;
	public AudioSource coinSound;

    void Awake()
    {
        self = this;
    }
    /// <summary>
    /// Example: with sound on and the game track playing, the game track stops and the main track
    /// starts. If the main track is already playing, nothing changes. With sound off, only the main
    /// track is stopped.
    /// </summary>
    public void PlayMainBack()
    {
        if (SoundManager.self.IsSound && !mainBackSound.isPlaying)
        {
            if (gameBackSound.isPlaying)
                gameBackSound.Stop();
            mainBackSound.Play();
        }
        else if (!SoundManager.self.IsSound)
        {
            mainBackSound.Stop();
        }
       
    }
    public void PlayGameBack()
    {
        if (SoundManager.self.IsSound && !gameBackSound.isPlaying)
        {
            if (mainBackSound.isPlaying)
                mainBackSound.Stop();
            gameBackSound.Play();
        }
        else if (!SoundManager.self.IsSound)
        {
            gameBackSound.Stop();
        }
    }

    /// <summary>
    /// One-shot effects simply play when sound is on; with sound off they are skipped, and a sound
    /// that is already playing is not stopped.
    /// </summary>
    public void PlayJumpSound()
    {
        if (SoundManager.self.IsSound)
        jumpSound.Play();
    }
	public void PlayCoinSound()
	{
		if (SoundManager.self.IsSound)
			coinSound.Play();
	}
}
