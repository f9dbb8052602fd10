// Stand-in for the Unity engine (not the engine): behaviours, their lifecycle and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                isEnabled = value;
                Refresh();
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, on;
        internal List<Coroutine> routines = new List<Coroutine>();

        // Runs the routine to its first yield at once; Host.Frame steps it on.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(routine);
            routines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopAllCoroutines()
        {
            routines.ForEach(c => c.done = true);
            routines.Clear();
        }

        // Awake once its object is active, then OnEnable or OnDisable as it turns on or off.
        internal override void Refresh()
        {
            if (!awoken && !destroyed && gameObject.activeInHierarchy)
            {
                awoken = true;
                Call("Awake");
            }
            bool now = awoken && enabled && !destroyed && gameObject.activeInHierarchy;
            if (now == on) return;
            on = now;
            if (!now && !gameObject.activeInHierarchy) StopAllCoroutines();
            Call(now ? "OnEnable" : "OnDisable");
        }

        // OnDestroy, as in Unity, only for a behaviour that has awoken.
        internal override void End()
        {
            if (awoken) Call("OnDestroy");
        }

        // As Unity does, finds the method by name on the type or a base type, private ones included.
        internal void Call(string method)
        {
            for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }

        internal override void Fresh()
        {
            awoken = started = on = false;
            routines = new List<Coroutine>();
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public class YieldInstruction { }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        private readonly IEnumerator routine;
        private object wait;
        private float until;
        private int frame = -1;
        internal bool done;

        internal Coroutine(IEnumerator routine) { this.routine = routine; }

        // Once a frame, moves the routine to its next yield when what it waits for is over.
        internal void Step()
        {
            if (done || frame == Host.frame || wait is Coroutine inner && !inner.done || Time.time < until) return;
            frame = Host.frame;
            if (!routine.MoveNext())
            {
                done = true;
                return;
            }
            wait = routine.Current;
            until = wait is WaitForSeconds seconds ? Time.time + seconds.seconds : 0;
        }
    }
}
