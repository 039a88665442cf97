// A stand-in for the Unity engine.
namespace UnityEngine
{
    public class MonoBehaviour
    {
    }

    public class AudioSource
    {
        public bool isPlaying;

        /// <summary>
        /// Play and Stop only flip isPlaying here and make no sound, unlike Unity, where isPlaying
        /// is a read-only property that reports actual playback.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}

namespace TMPro
{
    public class TMP_Text
    {
        public string text;
    }

    public class TMP_InputField
    {
        public string text;
    }

    public class TMP_Dropdown
    {
        public int value;
    }
}
