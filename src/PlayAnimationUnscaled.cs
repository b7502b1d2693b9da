/*
 * Plays the sibling Animation through a Routine, keeping at most one routine at a time. By default
 * it starts on Start, and it can be stopped and played again.
 */
using UnityEngine;
using Pelsara.Framework.Routines;

[RequireComponent(typeof(Animation))]
public class PlayAnimationUnscaled : MonoBehaviour
{
    private Routine animationRoutine;

    private Animation animation;
    [SerializeField]
    private bool autoPlay = true;

    private void Start()
    {
        if(autoPlay)
        {
            Play();
        }
    }

    public void Play()
    {
        // While a routine is active, further calls to Play do nothing, which prevents overlapping
        // playback.
        if (animationRoutine != null)
        {
            return;
        }

        if (animation == null)
        {
            animation = GetComponent<Animation>();
        }

        animationRoutine = Routine.Start(animation.Play(null, false, null));
    }

    public void Stop()
    {
        if (animationRoutine != null)
        {
            if (animation != null)
            {
                animation.Rewind();
            }
            animationRoutine.Stop();
        }
        // Clearing the field is what allows Play to start again. It is cleared even when no
        // routine was running.
        animationRoutine = null;
    }
}
