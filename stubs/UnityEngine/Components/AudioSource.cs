// Stand-in for Unity's AudioSource: nothing is heard; Play prints the clip and the source counts as
// playing for the clip's length of game time (for ever when it loops) until Stop.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        AudioClip clipValue;
        bool playing;
        float startTime;

        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }

        /// <summary>A new clip stops the one that is playing.</summary>
        public AudioClip clip
        {
            get { return clipValue; }
            set
            {
                if (!ReferenceEquals(value, clipValue)) playing = false;
                clipValue = value;
            }
        }

        public bool isPlaying
        {
            get { return playing && clipValue != null && (loop || Time.time + 0.0001f < startTime + clipValue.length); }
        }

        public void Play()
        {
            if (!isActiveAndEnabled)
            {
                Debug.LogWarning("Can not play a disabled audio source");
                return;
            }
            if (clipValue == null) return;
            playing = true;
            startTime = Time.time;
            Engine.Print("audio " + clipValue.name + " @ " + gameObject.name);
        }

        public void Stop() { playing = false; }

        void OnDisable() { playing = false; }
    }
}
