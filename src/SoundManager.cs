/*
 * Adds one listener and two audio sources to its own object: a looping music source and a one-shot
 * effect source. Clips are loaded from AppConst.SoundPath and used by position: index 0 is music,
 * 1 the button sound and 2 the item pickup, so at least three clips must load.
 * AppConst.IsOpenSound is checked at each play call.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    public AudioListener m_AL;
    public AudioSource m_ASBGM;
    public AudioSource m_ASEffect;

    public AudioClip[] m_ACs;

    public void Init()
    {
        Instance = this;
        m_AL = gameObject.AddComponent<AudioListener>();
        m_ASBGM = gameObject.AddComponent<AudioSource>();
        m_ASEffect = gameObject.AddComponent<AudioSource>();
        m_ACs = Resources.LoadAll<AudioClip>(AppConst.SoundPath);
        m_ASBGM.clip = m_ACs[0];
        m_ASBGM.loop = true;
        m_ASEffect.playOnAwake = m_ASBGM.playOnAwake = false;
        Play();
    }

    public void PlayGetItem()
    {
        if (AppConst.IsOpenSound)
        {
            m_ASEffect.PlayOneShot(m_ACs[2]);
        }
    }

    public void PlayButtonEffect()
    {
        if (AppConst.IsOpenSound)
        {
            m_ASEffect.PlayOneShot(m_ACs[1]);
        }
    }

    public void Stop()
    {
        // Pauses rather than stops the music, and does so whatever the sound setting is.
        m_ASBGM.Pause();
    }

    public void Play()
    {
        if (AppConst.IsOpenSound)
        {
            m_ASBGM.Play();
        }
    }
}
