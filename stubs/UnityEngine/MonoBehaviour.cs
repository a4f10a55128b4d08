// Stand-in for Unity's MonoBehaviour, coroutines and yield instructions (UnityEngine).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awakeDone, enableDone, startDone, refreshQueued;

        // Runs the first step at once, like Unity; returns null if the object is inactive.
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCo(this, routine, null);
        public Coroutine StartCoroutine(string methodName) => StartCo(methodName, null, false);
        public Coroutine StartCoroutine(string methodName, object value) => StartCo(methodName, value, true);

        Coroutine StartCo(string methodName, object value, bool withArg)
        {
            var m = Engine.Find(GetType(), methodName, withArg ? 1 : 0) ?? Engine.Find(GetType(), methodName, withArg ? 0 : 1);
            if (m is null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be startDone!");
                return null;
            }
            if (!gameObject.activeInHierarchy) return Engine.StartCo(this, null, methodName);
            var it = Engine.Call(m, this, m.GetParameters().Length == 1 ? new[] { value } : null, false) as IEnumerator;
            return it is null ? null : Engine.StartCo(this, it, methodName);
        }

        public void StopCoroutine(IEnumerator routine) => Engine.StopCos(this, c => c.root == routine);
        public void StopCoroutine(string methodName) => Engine.StopCos(this, c => c.method == methodName);

        // Calls methodName after time seconds of scaled game time.
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.now + time));

        public static void print(object message) => Debug.Log(message);
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal string method;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal Wait wait;
        internal double until;
        internal int mark;
        internal object waitOn;
        internal bool done;
    }

    internal enum Wait { Frame, Seconds, Fixed, EndOfFrame, Routine, Async }
}
