/*
 * Checks the Routine runner: scaled and real-time waits, stopping a routine along with a wait
 * linked to it, and ending a routine when its owner is destroyed unless the owner survives a scene
 * load.
 */
using System.Collections;
using System.Collections.Generic;
using Pelsara.Framework.Routines;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests.Framework
{
    [Collection("Engine")]
    public class RoutineTests
    {
        private class Owner : MonoBehaviour { }

        /// <summary>
        /// Start runs this up to its first yield, so start is logged at once; each later line needs
        /// the wait before it to finish.
        /// </summary>
        private static IEnumerator Steps(List<string> log)
        {
            log.Add("start");
            yield return null;
            log.Add("next frame");
            yield return new WaitForSeconds(1f);
            log.Add("scaled second");
            yield return new WaitForRealSeconds(1f);
            log.Add("real second");
        }

        private static IEnumerator BlinkOnce(List<string> log, string name)
        {
            Routine wait = Routine.WaitForSeconds(0.5f, false, () => log.Add(name + " timer"));
            // Linking the wait to this routine means stopping the routine stops the wait, so a's
            // timer never fires.
            yield return new LinkToStopRoutine(wait);
            yield return wait;
            log.Add(name + " waited");
        }

        private static IEnumerator Forever()
        {
            while (true)
            {
                yield return null;
            }
        }

        [Fact]
        public void WaitsRunInScaledOrRealTime()
        {
            Engine.Reset();
            var log = new List<string>();
            Routine.Start(Steps(log));
            Assert.Equal(new[] { "start" }, log);

            Engine.RunFrame();
            Assert.Equal(2, log.Count);

            // At time scale 0, two seconds pass without ending the scaled wait; at scale 1, one
            // second ends it; the real wait then ends after one second at scale 0.
            Time.timeScale = 0f;
            Engine.Run(2f);
            Assert.Equal(2, log.Count);

            Time.timeScale = 1f;
            Engine.Run(1f);
            Assert.Equal(3, log.Count);

            Time.timeScale = 0f;
            Engine.Run(1f);
            Assert.Equal(new[] { "start", "next frame", "scaled second", "real second" }, log);
        }

        [Fact]
        public void StoppingARoutineStopsTheWaitLinkedToIt()
        {
            Engine.Reset();
            var log = new List<string>();
            Routine stopped = Routine.Start(BlinkOnce(log, "a"));
            Routine.Start(BlinkOnce(log, "b"));

            stopped.Stop();
            Engine.Run(1f);

            Assert.Equal(new[] { "b timer", "b waited" }, log);
        }

        [Fact]
        public void ARoutineEndsWithItsOwnerAndOutlivesASceneLoadWithIt()
        {
            Engine.Reset();
            // Empty builds nothing; loading it destroys Dropped but not Kept, and after two frames
            // only the dropped owner's routine has stopped.
            SceneManager.RegisterSceneBuilder("Empty", () => { });
            var kept = new GameObject("Kept").AddComponent<Owner>();
            Object.DontDestroyOnLoad(kept);
            Routine keptRoutine = Routine.Start(Forever(), kept);
            Routine droppedRoutine = Routine.Start(Forever(), new GameObject("Dropped").AddComponent<Owner>());

            SceneManager.LoadScene("Empty");
            Engine.RunFrame();
            Engine.RunFrame();

            Assert.True(keptRoutine.Running);
            Assert.False(droppedRoutine.Running);
        }
    }
}
