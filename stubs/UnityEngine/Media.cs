// Stand-in for UnityEngine's Canvas, sound components (AudioClip, AudioSource keeps its playing
// state, AudioListener) and WWW (a real HTTP GET, through the standard proxy setting).
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public float scaleFactor => 1;
    }

    public class AudioClip : Object { }

    public class AudioListener : Behaviour { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;

        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = clip != null;
        public void Pause() => isPlaying = false;

        /// <summary>A clip played over the others ends at once: nothing here makes a sound.</summary>
        public void PlayOneShot(AudioClip clip) { }
    }

    public class WWW
    {
        static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        readonly Task<string> m_Task;

        public WWW(string url)
        {
            m_Task = s_Client.GetStringAsync(url);
        }

        public bool isDone => m_Task.IsCompleted;
        public string error => m_Task.IsFaulted || m_Task.IsCanceled ? (m_Task.Exception?.InnerException?.Message ?? "cancelled") : null;
        public string text => m_Task.IsCompletedSuccessfully ? m_Task.Result : "";
    }
}
