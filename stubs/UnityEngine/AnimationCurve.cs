// Part of the Unity stand-in: AnimationCurve and its Keyframe (Hermite curve through the keys, clamped at both ends).
using System;

namespace UnityEngine
{
    public struct Keyframe
    {
        public float time;
        public float value;
        public float inTangent;
        public float outTangent;

        public Keyframe(float time, float value)
            : this(time, value, 0f, 0f)
        {
        }

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time;
            this.value = value;
            this.inTangent = inTangent;
            this.outTangent = outTangent;
        }
    }

    [Serializable]
    public class AnimationCurve
    {
        [SerializeField]
        private Keyframe[] keyframes;

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys;
        }

        /// <summary>
        /// A copy of the keys, in time order.
        /// </summary>
        public Keyframe[] keys
        {
            get { return (Keyframe[])keyframes.Clone(); }
            set
            {
                keyframes = value == null ? new Keyframe[0] : (Keyframe[])value.Clone();
                Array.Sort(keyframes, (left, right) => left.time.CompareTo(right.time));
            }
        }

        /// <summary>
        /// The curve's value at the time: the first key's value before it, the last key's after it,
        /// 0 with no keys. An infinite tangent holds the earlier key's value (a step).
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

        private static float Interpolate(Keyframe from, Keyframe to, float time)
        {
            float span = to.time - from.time;
            if (float.IsInfinity(from.outTangent) || float.IsInfinity(to.inTangent))
            {
                return from.value;
            }
            float t = (time - from.time) / span;
            float t2 = t * t;
            float t3 = t2 * t;
            return (2f * t3 - 3f * t2 + 1f) * from.value
                + (t3 - 2f * t2 + t) * span * from.outTangent
                + (-2f * t3 + 3f * t2) * to.value
                + (t3 - t2) * span * to.inTangent;
        }
    }
}
