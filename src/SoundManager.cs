using UnityEngine;

/// <summary>
/// Plays the scene's effect sounds on the AudioSource beside it; scripts reach it through instance.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;
    private AudioSource efxSource;

    void Awake()
    {
        instance = this;
        efxSource = GetComponent<AudioSource>();
    }

    public void PlaySingle(AudioClip clip)
    {
        efxSource.loop = false;
        efxSource.clip = clip;
        efxSource.Play();
    }

    /// <summary>
    /// Plays the clip only once the previous sound has ended, so a drag doesn't restart it every frame.
    /// </summary>
    public void PlaySingleAtEnd(AudioClip clip)
    {
        if (!efxSource.isPlaying)
        {
            PlaySingle(clip);
        }
    }

    /// <summary>
    /// Loops the clip while the drag goes on; StopPlaySingle ends it.
    /// </summary>
    public void PlayMusicInDrag(AudioClip clip)
    {
        if (efxSource.isPlaying && efxSource.clip == clip)
        {
            return;
        }
        efxSource.clip = clip;
        efxSource.loop = true;
        efxSource.Play();
    }

    public void StopPlaySingle()
    {
        efxSource.Stop();
    }
}
