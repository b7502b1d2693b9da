/*
 * An animator state plays a sound when it is entered and, for looping sounds only, stops it when
 * the state is left. The player returned on entry is stored so that the exit callback can stop it.
 */
using UnityEngine;
using Pelsara.Framework.Audio;
using Pelsara.Framework.Core.ServiceLocator;

public class AnimatorStateAudio : StateMachineBehaviour
{
    [SerializeField]
    private AudioContext stateAudio;
    [SerializeField]
    private bool loop;

    private ServiceReference<IAudioService> audioService;
    private AudioPlayer player;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        player = audioService.Reference.PlaySound(stateAudio);
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // A sound that does not loop is left to finish by itself. Only a looping sound needs an
        // explicit stop, or it would go on playing after the state ends.
        if(loop)
        {
            player.Stop();
        }
    }
}
