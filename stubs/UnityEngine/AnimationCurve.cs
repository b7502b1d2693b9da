// Part of the Unity stand-in: AnimationCurve and its Keyframe (Hermite curve through the keys with flat tangents, clamped at both ends).
using System;

namespace UnityEngine
{
    public struct Keyframe
    {
        public float time;
        public float value;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
        }
    }

    [Serializable]
    public class AnimationCurve
    {
        [SerializeField]
        private Keyframe[] keyframes;

        /// <summary>
        /// A curve through a copy of the keys, in time order.
        /// </summary>
        public AnimationCurve(params Keyframe[] keys)
        {
            keyframes = keys == null ? new Keyframe[0] : (Keyframe[])keys.Clone();
            Array.Sort(keyframes, (left, right) => left.time.CompareTo(right.time));
        }

        /// <summary>
        /// The curve's value at the time: the first key's value before it, the last key's after it,
        /// 0 with no keys.
        /// </summary>
        public float Evaluate(float time)
        {
            if (keyframes.Length == 0)
            {
                return 0f;
            }
            if (time <= keyframes[0].time)
            {
                return keyframes[0].value;
            }
            for (int i = 1; i < keyframes.Length; i++)
            {
                if (time < keyframes[i].time)
                {
                    return Interpolate(keyframes[i - 1], keyframes[i], time);
                }
            }
            return keyframes[keyframes.Length - 1].value;
        }

        /// <summary>
        /// Eases from one key's value to the next: the Hermite curve with both tangents flat.
        /// </summary>
        private static float Interpolate(Keyframe from, Keyframe to, float time)
        {
            float t = (time - from.time) / (to.time - from.time);
            return from.value + (to.value - from.value) * t * t * (3f - 2f * t);
        }
    }
}
