/*
 * Time scale controller contract: it reports the current, normal and previous scale plus a paused
 * flag, and raises OnTimeScaleChangedEvent with a controller and a scale. Changes come from
 * SetTimeScale, pause, resume and reset calls, a lerp between two values or from the current value
 * over a duration, or an AnimationCurve.
 */
using UnityEngine;

namespace Pelsara.Framework.Time
{
    public delegate void TimeScaleChangedDelegate(ITimeScaleController timeScaleController, float timeScale);

    public interface ITimeScaleController
    {
        float CurrentTimeScale { get; }
        float NormalTimeScale { get; }
        float PreviousTimeScale { get; }
        bool IsPaused { get; }
        event TimeScaleChangedDelegate OnTimeScaleChangedEvent;

        void SetTimeScale(float newTimeScale);

        void PauseGame();
        void ResumeGame();
        void ResetTimeScale();

        void LerpTimeScale(float from, float to, float lerpDuration);
        void LerpCurrentTimeScaleTo(float to, float lerpDuration);

        void AnimateTimeScale(AnimationCurve animation);
    }
}
