// Stand-in for Unity's Animator and AnimationCurve (UnityEngine). No clips are played: the start defines
// states with a length and the animation event their clip sends at its end.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    /// <summary>A curve through its keys, interpolated linearly and held flat beyond the ends.</summary>
    [Serializable]
    public class AnimationCurve
    {
        public Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }

        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0f;
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
            {
                Keyframe a = keys[i - 1], b = keys[i];
                if (time <= b.time) return b.time > a.time ? a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time) : b.value;
            }
            return keys[keys.Length - 1].value;
        }
    }

    public class Animator : Behaviour
    {
        [Serializable] class State { public string name, eventFunction, trigger; public float length; }

        static readonly List<Animator> running = new List<Animator>();
        [SerializeField] List<State> states = new List<State>();
        [NonSerialized] State state;
        [NonSerialized] float elapsed;

        State Get(Func<State, bool> match) { foreach (State s in states) if (match(s)) return s; return null; }

        /// <summary>
        /// Driving call for the start: a state whose clip lasts length seconds (scaled time) and then sends the
        /// animation event eventFunction (may be null; several separated by ';') to its GameObject; trigger, if given,
        /// enters it by SetTrigger.
        /// </summary>
        public void DefineState(string state, float length, string eventFunction, string trigger = null)
        {
            states.RemoveAll(s => s.name == state);
            states.Add(new State { name = state, length = length, eventFunction = eventFunction, trigger = trigger });
        }

        public void Play(string stateName)
        {
            if (Get(s => s.name == stateName) == null) Debug.LogWarning("Animator.Play: State could not be found: " + stateName);
            Enter(stateName);
        }

        /// <summary>Enters the state defined with this trigger, else the state of that name.</summary>
        public void SetTrigger(string name)
        {
            State s = Get(x => x.trigger == name) ?? Get(x => x.name == name);
            if (s != null) Enter(s.name);
        }

        void Enter(string stateName)
        {
            state = Get(s => s.name == stateName);
            elapsed = 0f;
            if (state != null && state.length > 0f && !running.Contains(this)) running.Add(this);
        }

        /// <summary>Advances every animator with a timed state; called once a frame by the engine loop.</summary>
        internal static void Frame(float deltaTime)
        {
            foreach (Animator a in running.ToArray())
            {
                if (a == null || a.state == null || a.state.length <= 0f) { running.Remove(a); continue; }
                if (!a.isActiveAndEnabled) continue;
                a.elapsed += deltaTime;
                if (a.elapsed < a.state.length) continue;
                State done = a.state;
                running.Remove(a);
                a.state = null;
                if (done.eventFunction != null) foreach (string f in done.eventFunction.Split(';')) a.gameObject.SendMessage(f);
            }
        }
    }
}
