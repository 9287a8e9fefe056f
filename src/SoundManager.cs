using UnityEngine;

/// <summary>
/// 声音管理：按名称播放声音，可关闭和打开
/// </summary>
public class SoundManager : Singleton<SoundManager>
{
    private AudioSource audioSource;
    private bool soundOpen = true;

    public bool SoundOpen
    {
        get { return soundOpen; }
    }

    /// <summary>
    /// Plays the clip of that name from Resources/Sound, only while sound is open.
    /// </summary>
    public void PlayAudio(string audioName, bool loop = false, float volume = 1f)
    {
        if (!soundOpen)
        {
            return;
        }
        if (null == audioSource)
        {
            audioSource = gameObject.AddComponent<AudioSource>();
        }
        audioSource.clip = Resources.Load<AudioClip>("Sound/" + audioName);
        audioSource.loop = loop;
        audioSource.volume = volume;
        audioSource.Play();
    }

    public void StopSound()
    {
        soundOpen = false;
    }

    public void ResumeSound()
    {
        soundOpen = true;
    }
}
