using System;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Pelsara.Framework.Routines
{
    public static class AnimationExtensions
    {
        private static readonly ConditionalWeakTable<Animation, object> currentPlays = new ConditionalWeakTable<Animation, object>();

        /// <summary>
        /// Starts the clip (null: the default clip) from its beginning at once, and returns the
        /// routine that steps it, in unscaled time unless useTimeScale, and runs onCompleted when a
        /// clip that does not loop ends. A later Play on the same Animation takes over: the earlier
        /// routine then ends without onCompleted.
        /// </summary>
        public static IEnumerator Play(this Animation animation, string clipName, bool useTimeScale, Action onCompleted)
        {
            if (clipName == null)
            {
                clipName = animation.clip.name;
            }
            AnimationState state = animation[clipName];
            animation.Play(clipName);
            state.time = 0f;
            state.speed = 1f;

            var play = new object();
            currentPlays.AddOrUpdate(animation, play);
            return StepClip(animation, state, useTimeScale, onCompleted, play);
        }

        private static IEnumerator StepClip(Animation animation, AnimationState state, bool useTimeScale, Action onCompleted, object play)
        {
            // From here this routine moves the clip, not the Animation's own scaled clock.
            state.speed = 0f;

            while (true)
            {
                yield return null;

                object current;
                if (animation == null || !currentPlays.TryGetValue(animation, out current) || current != play || !state.enabled)
                {
                    yield break;
                }

                state.time += useTimeScale ? UnityEngine.Time.deltaTime : UnityEngine.Time.unscaledDeltaTime;
                animation.Sample();

                WrapMode wrapMode = state.wrapMode != WrapMode.Default ? state.wrapMode : animation.wrapMode;
                if ((wrapMode == WrapMode.Default || wrapMode == WrapMode.Once) && state.time >= state.length)
                {
                    state.enabled = false;
                    state.time = 0f;
                    state.speed = 1f;
                    currentPlays.Remove(animation);
                    if (onCompleted != null)
                    {
                        onCompleted();
                    }
                    yield break;
                }
            }
        }
    }
}
