using UnityEngine;
using UnityEngine.Audio;
using Pelsara.Framework.Attributes;
using System;

namespace Pelsara.Framework.Audio
{
    /// <summary>
    /// Audio context used with SoundService
    /// </summary>
    [Serializable]
    public class AudioContext
    {
        [SerializeField] private AudioClip clip;
        [SerializeField] private AudioMixerGroup mixGroup;
        /// <summary>
        /// Stored as a bit mask, so several AudioOption flags can be set at once and tested with
        /// HasOption.
        /// </summary>
        [EnumMask(typeof(AudioOption))] [SerializeField] private AudioOption options;
        /// <summary>
        /// Only read back through MaxDistance and MinDistance; no setter exists, so these are set
        /// in the inspector only.
        /// </summary>
        [SerializeField] private float maxDistance = 500.0f;
        [SerializeField] private float minDistance = 1.0f;
        [SerializeField] private float pitch = 1f;
        [SerializeField] private float volume = 1f;

        /// <summary>
        /// The audio clip to play
        /// </summary>
        public AudioClip Clip { get { return clip; } set { clip = value; } }

        /// <summary>
        /// The target mixer group
        /// </summary>
        public AudioMixerGroup MixGroup { get { return mixGroup; } set { mixGroup = value; } }

        /// <summary>
        /// The audio flags on how to play it
        /// </summary>
        public AudioOption Options { get { return options; } set { options = value; } }

        /// <summary>
        /// 3d maxDistance
        /// </summary>
        public float MaxDistance { get { return maxDistance; } }

        /// <summary>
        /// 3d minDistance
        /// </summary>
        public float MinDistance { get { return minDistance; } }

        /// <summary>
        /// The pitch
        /// </summary>
        public float Pitch { get { return pitch; } set { pitch = value; } }

        /// <summary>
        /// The volume
        /// </summary>
        public float Volume { get { return volume; } set { volume = value; } }

        /// <summary>
        /// Checks to see if the context has a specifc option.
        /// </summary>
        /// <param name="option">THe option to check</param>
        /// <returns>True if the option exists</returns>
        public bool HasOption(AudioOption option)
        {
            // True if any bit of option is set in options, so a combined option matches when at
            // least one of its flags is present.
            return (option & options) != 0;
        }

        /// <summary>
        /// Selects a random pitch within a specific range.
        /// </summary>
        /// <param name="range">The range from the default of 1</param>
        public void SetRandomPitch(float range)
        {
            // Pitch ends up in 1 minus range to 1 plus range; for example a range of 0.1 gives a
            // value between 0.9 and 1.1. A negative range swaps the bounds but gives the same
            // spread.
            pitch = 1f + UnityEngine.Random.Range(-range, range);
        }

        /// <summary>
        /// Draws gizmos on a position
        /// </summary>
        /// <param name="position">Where to draw</param>
        public void DrawGizmos(Vector3 position)
        {
            // 3d
            Gizmos.color = Color.yellow;
            // Shows the outer 3D audible radius only; minDistance is not drawn.
            Gizmos.DrawWireSphere(position, MaxDistance);
            // Resets the gizmo colour so later gizmo drawing is not left yellow.
            Gizmos.color = Color.white;

        }
    }
}
