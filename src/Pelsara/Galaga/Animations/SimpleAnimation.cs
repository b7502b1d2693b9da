/*
 * Helpers for simple coroutine-driven effects, here a flicker. The object is switched off and on
 * again a set number of times, spread evenly over a total duration.
 */
using Pelsara.Framework.Routines;
using System.Collections;
using UnityEngine;

namespace Pelsara.Galaga.Animations
{
    public static class SimpleAnimation
    {
        public const float FLICKER_DURATION = 1.6f;
        public const int AMOUNT_OF_FLICKERS = 6;

        public static Routine FlickerGameObject(MonoBehaviour routineOwner, GameObject flickerObject, int amountOfFlickers = AMOUNT_OF_FLICKERS, float flickerDuration = FLICKER_DURATION)
        {
            return Routine.Start(FlickerEnumerator(flickerObject, amountOfFlickers, flickerDuration));
        }

        private static IEnumerator FlickerEnumerator(GameObject flickerObject, int amountOfFlickers, float flickerDuration)
        {
            // Each flicker has an off half and an on half. With the defaults, 1.6 / 6 / 2 ≈ 0.133
            // s per half.
            float singleFlickerDuration = flickerDuration / amountOfFlickers / 2f;

            // When the count is 0 the loop never runs, and the object is left as it was. In every
            // other case the object ends active.
            for (int i = 0; i < amountOfFlickers; i++)
            {
                flickerObject.SetActive(false);
                yield return new WaitForSeconds(singleFlickerDuration);
                flickerObject.SetActive(true);
                yield return new WaitForSeconds(singleFlickerDuration);
            }
        }
    }
}
