// Stand-in for Unity's legacy Animation (with AnimationState, AnimationClip, AnimationEvent) and the
// Animator: no pose is computed, but clips play for their length of game time, end or loop, queue,
// and send their events to the game object; the Animator has no states: its calls do nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Loop = 2 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

    public sealed class AnimationEvent
    {
        public string functionName = "";
        public float floatParameter;
        public float time;
    }

    public sealed class AnimationClip : Object
    {
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();

        /// <summary>A clip of the given length in seconds, as an asset bundle holds it.</summary>
        internal AnimationClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        public float length { get; private set; }
        public WrapMode wrapMode { get; set; }
        public void AddEvent(AnimationEvent evt) { events.Add(evt); }
    }

    public sealed class AnimationState
    {
        internal readonly Animation animation;
        internal bool playing;
        internal int generation;

        internal AnimationState(Animation animation, AnimationClip clip, string name)
        {
            this.animation = animation;
            this.clip = clip;
            this.name = name;
        }

        public AnimationClip clip { get; private set; }
        public string name { get; set; }
        public float length { get { return clip.length; } }
        public WrapMode wrapMode { get; set; }
        public float time { get; set; }

        /// <summary>The state's wrap mode, else its clip's; a clip plays once by default.</summary>
        internal bool loops { get { return (wrapMode != WrapMode.Default ? wrapMode : clip.wrapMode) == WrapMode.Loop; } }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        static readonly List<Animation> running = new List<Animation>();
        static readonly Action stepAll = StepAll;

        List<AnimationState> states = new List<AnimationState>();
        List<AnimationState> queue = new List<AnimationState>();
        Animation statesOwner;

        public Animation() { statesOwner = this; }

        /// <summary>The states of this component; a copied component (Instantiate) makes its own.</summary>
        List<AnimationState> States
        {
            get
            {
                if (!ReferenceEquals(statesOwner, this) || states.Any(s => !ReferenceEquals(s.animation, this)))
                {
                    states = states.Select(s => new AnimationState(this, s.clip, s.name) { wrapMode = s.wrapMode }).ToList();
                    queue = new List<AnimationState>();
                    statesOwner = this;
                }
                return states;
            }
        }

        public AnimationState this[string name] { get { return States.FirstOrDefault(s => s.name == name); } }
        public IEnumerator GetEnumerator() { return States.ToArray().GetEnumerator(); }

        public void AddClip(AnimationClip clip, string newName)
        {
            AnimationState old = this[newName];
            if (old != null) States.Remove(old);
            States.Add(new AnimationState(this, clip, newName));
        }

        public AnimationClip GetClip(string name)
        {
            AnimationState s = this[name];
            return s == null ? null : s.clip;
        }

        public bool isPlaying { get { return States.Any(s => s.playing); } }

        public bool IsPlaying(string name)
        {
            AnimationState s = this[name];
            return s != null && s.playing;
        }

        /// <summary>Plays the named clip from its start; the others stop and the queue is emptied.
        /// A disabled or inactive component plays nothing.</summary>
        public bool Play(string animation)
        {
            if (!isActiveAndEnabled) return false;
            AnimationState s = this[animation];
            if (s == null)
            {
                Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            StopAll();
            Start(s);
            return true;
        }

        public void Stop() { StopAll(); }

        /// <summary>The named clip plays when every other has ended.</summary>
        public AnimationState PlayQueued(string animation) { return CrossFadeQueued(animation, 0f, QueueMode.CompleteOthers); }

        /// <summary>Queues the named clip, or with PlayNow plays it now; there is no blending, so the fade is instant.</summary>
        public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queueMode)
        {
            if (!isActiveAndEnabled) return null;
            AnimationState s = this[animation];
            if (s == null)
            {
                Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
                return null;
            }
            if (queueMode == QueueMode.PlayNow)
            {
                foreach (AnimationState other in States) Halt(other);
                Start(s);
            }
            else
            {
                queue.Add(s);
                Run();
            }
            return s;
        }

        void StopAll()
        {
            foreach (AnimationState s in States) Halt(s);
            queue.Clear();
        }

        static void Halt(AnimationState s)
        {
            s.playing = false;
            s.time = 0f;
        }

        void Start(AnimationState s)
        {
            s.playing = true;
            s.time = 0f;
            s.generation++;
            Run();
        }

        void OnDisable() { StopAll(); }

        bool busy { get { return States.Any(s => s.playing) || queue.Count > 0; } }

        void Run()
        {
            if (!Engine.frameActions.Contains(stepAll))
            {
                running.Clear();
                Engine.frameActions.Add(stepAll);
            }
            if (!running.Contains(this)) running.Add(this);
        }

        static void StepAll()
        {
            foreach (Animation a in running.ToArray())
            {
                if (a != null && a.isActiveAndEnabled) a.Advance(Time.deltaTime);
                if (a == null || !a.busy) running.Remove(a);
            }
            if (running.Count == 0) Engine.frameActions.Remove(stepAll);
        }

        /// <summary>Moves the playing clips on by dt, sending the events passed;
        /// a queued clip starts when nothing plays.</summary>
        void Advance(float dt)
        {
            foreach (AnimationState s in States.ToArray())
                if (s.playing) Advance(s, dt);
            if (queue.Count > 0 && !States.Any(s => s.playing))
            {
                AnimationState next = queue[0];
                queue.RemoveAt(0);
                Start(next);
            }
        }

        void Advance(AnimationState s, float dt)
        {
            int generation = s.generation;
            float end = s.time + dt;
            while (end + 0.0001f >= s.length)
            {
                // Events from the current time to the end of the clip, the end included.
                if (!Send(s, s.time, s.length, true, generation)) return;
                if (!s.loops || s.length <= 0f)
                {
                    Halt(s);
                    return;
                }
                end = Mathf.Max(0f, end - s.length);
                s.time = 0f;
            }
            if (!Send(s, s.time, end, false, generation)) return;
            s.time = end;
        }

        /// <summary>Sends the events from..to to the game object; false when a receiver played or stopped the state.</summary>
        bool Send(AnimationState s, float from, float to, bool includeEnd, int generation)
        {
            foreach (AnimationEvent e in s.clip.events.ToArray())
            {
                if (e.time < from || (includeEnd ? e.time > to : e.time >= to)) continue;
                gameObject.SendMessage(e.functionName, e.floatParameter, SendMessageOptions.DontRequireReceiver);
                if (!s.playing || s.generation != generation || this == null) return false;
            }
            return true;
        }
    }

    public sealed class Animator : Behaviour
    {
        /// <summary>There is no state machine: nothing is played.</summary>
        public void Play(string stateName)
        {
        }

        /// <summary>Back to the default state.</summary>
        public void Rebind()
        {
        }

        public void Stop() { }
    }
}
