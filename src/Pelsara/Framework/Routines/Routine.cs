using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Framework.Routines
{
    /// <summary>
    /// A coroutine run by the hidden RoutineRunner, with or without an owner. Start runs the first
    /// step at once. A step ends at each yield: null waits one frame, UnityEngine.WaitForSeconds waits
    /// in scaled time, WaitForRealSeconds in unscaled time, a Routine until it ends, and
    /// LinkToStopRoutine ties a routine to this one and goes straight on. A routine with an owner
    /// stops when the owner is destroyed.
    /// </summary>
    public class Routine : IRoutineYield
    {
        private readonly IEnumerator enumerator;
        private readonly MonoBehaviour owner;
        private readonly bool hasOwner;
        private readonly List<Routine> linkedRoutines = new List<Routine>();
        private object waitingFor;
        private float secondsLeft;
        private int lastStepFrame;

        public bool Running { get; private set; }
        public bool Stopped { get; private set; }

        private Routine(IEnumerator enumerator, MonoBehaviour owner, bool hasOwner)
        {
            this.enumerator = enumerator;
            this.owner = owner;
            this.hasOwner = hasOwner;
        }

        public static Routine Start(IEnumerator routine)
        {
            return Start(routine, null, false);
        }

        public static Routine Start(IEnumerator routine, MonoBehaviour owner)
        {
            return Start(routine, owner, true);
        }

        /// <summary>
        /// Waits the seconds (scaled time; with skipUpdateTick in real time, not held back by the
        /// time scale), then runs onCompleted. A stopped wait never runs it.
        /// </summary>
        public static Routine WaitForSeconds(float seconds, bool skipUpdateTick = false, Action onCompleted = null)
        {
            return Start(WaitEnumerator(seconds, skipUpdateTick, onCompleted));
        }

        private static IEnumerator WaitEnumerator(float seconds, bool realTime, Action onCompleted)
        {
            if (realTime)
            {
                yield return new WaitForRealSeconds(seconds);
            }
            else
            {
                yield return new UnityEngine.WaitForSeconds(seconds);
            }

            if (onCompleted != null)
            {
                onCompleted();
            }
        }

        private static Routine Start(IEnumerator enumerator, MonoBehaviour owner, bool hasOwner)
        {
            var routine = new Routine(enumerator, owner, hasOwner);
            routine.Running = true;
            RoutineRunner.Add(routine);
            routine.Step(true);
            return routine;
        }

        /// <summary>
        /// The rest of the routine never runs; routines linked to it stop too. Harmless on a routine
        /// that has ended.
        /// </summary>
        public void Stop()
        {
            if (!Running)
            {
                return;
            }
            Running = false;
            Stopped = true;

            foreach (Routine linkedRoutine in linkedRoutines)
            {
                linkedRoutine.Stop();
            }
        }

        /// <summary>
        /// One frame of the routine, run by the runner: counts down the current wait, or moves the
        /// enumerator on to its next yield. Runs at most once a frame.
        /// </summary>
        internal void Step(bool starting = false)
        {
            int frame = UnityEngine.Time.frameCount;
            if (!Running || (!starting && lastStepFrame == frame))
            {
                return;
            }
            lastStepFrame = frame;

            if (hasOwner && owner == null)
            {
                Stop();
                return;
            }
            if (!starting && IsWaiting())
            {
                return;
            }

            try
            {
                MoveNext();
            }
            catch (Exception exception)
            {
                Running = false;
                Debug.LogError(exception);
            }
        }

        private bool IsWaiting()
        {
            if (waitingFor is Routine)
            {
                var routine = (Routine)waitingFor;
                routine.Step();
                return routine.Running;
            }
            if (waitingFor is UnityEngine.WaitForSeconds)
            {
                secondsLeft -= UnityEngine.Time.deltaTime;
                return secondsLeft > 0f;
            }
            if (waitingFor is WaitForRealSeconds)
            {
                secondsLeft -= UnityEngine.Time.unscaledDeltaTime;
                return secondsLeft > 0f;
            }
            return false;
        }

        private void MoveNext()
        {
            while (Running)
            {
                if (!enumerator.MoveNext())
                {
                    Running = false;
                    return;
                }

                waitingFor = enumerator.Current;
                if (waitingFor is LinkToStopRoutine)
                {
                    linkedRoutines.RemoveAll(linkedRoutine => !linkedRoutine.Running);
                    linkedRoutines.Add(((LinkToStopRoutine)waitingFor).Routine);
                    continue;
                }
                if (waitingFor is UnityEngine.WaitForSeconds)
                {
                    secondsLeft = ((UnityEngine.WaitForSeconds)waitingFor).seconds;
                }
                else if (waitingFor is WaitForRealSeconds)
                {
                    secondsLeft = ((WaitForRealSeconds)waitingFor).Seconds;
                }
                else if (waitingFor is Routine && !((Routine)waitingFor).Running)
                {
                    continue;
                }
                return;
            }
        }
    }
}
