/*
 * A coin pickup whose child lens flare flashes once. When its y position rises above -45, Update
 * starts a one-second routine that sets the flare's brightness between its starting value and
 * highlightValue, following the shine curve at the elapsed time. The routine reference stays set
 * afterwards, so the flash plays once per enable. Disabling stops it, clears the reference and
 * restores the brightness.
 */
using System.Collections;
using Pelsara.Framework.Routines;
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.Pickups
{
    public class HyperspaceCoinsPickUp : CoinsPickUp
    {
        private const float SHINE_TRIGGER_Y_COORDINATE = -45;
        [SerializeField] private float highlightValue = 50;
        [SerializeField] private AnimationCurve shineCurve;

        private LensFlare flare;
        private float defaultValue;
        private Routine shineRoutine;

        private void Awake()
        {
            this.flare = this.GetComponentInChildren<LensFlare>();
            // The starting brightness is captured here, and ResetValues returns to it.
            this.defaultValue = this.flare.brightness;
        }
        
        private void OnDisable()
        {
            ResetValues();
        }

        protected override void Update()
        {
            base.Update();

            if (transform.position.y > SHINE_TRIGGER_Y_COORDINATE && shineRoutine == null)
            {
                this.shineRoutine = Routine.Start(ShineRoutine(), this);
            }
        }

        private IEnumerator ShineRoutine()
        {
            float time = 0;
            do
            {
                float value = this.shineCurve.Evaluate(time);
                // Example: with a default of 0 and a highlight of 50, a curve value of 0.5 gives a
                // brightness of 25.
                flare.brightness = Mathf.Lerp(defaultValue, this.highlightValue, value);
                time += Time.deltaTime;
                yield return null;
            } while (time < 1);
        }

        private void ResetValues()
        {
            if (this.shineRoutine != null)
            {
                this.shineRoutine.Stop();
            }
            this.shineRoutine = null;
            flare.brightness = this.defaultValue;
        }
    }
}
