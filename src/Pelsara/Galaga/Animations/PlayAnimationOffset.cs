/*
 * Whenever the object is enabled, starts its default Animation clip part way through, at the
 * serialized offset.
 */
using Pelsara.Framework.Routines;
using UnityEngine;

namespace Pelsara.Galaga.Animations
{
    public class PlayAnimationOffset : MonoBehaviour
    {
        [SerializeField]
        private float timeOffset;

        private void OnEnable()
        {
            Animation animation = GetComponent<Animation>();

            animation.Play();
            // The time is set after Play, so the clip is already playing when it jumps. Mathf.Min
            // caps the offset at the clip length: an offset of 2.5 on a 2-second clip starts at 2.
            animation[animation.clip.name].time = Mathf.Min(timeOffset, animation[animation.clip.name].length);
        }
    }
}
