/*
 * Plays a sound each time the pooled object spawns. The sound is a random context from the group
 * when useGroup is set, otherwise the single context.
 */
using UnityEngine;
using Pelsara.Galaga.Pooling;
using Pelsara.Framework.Audio;
using Pelsara.Framework.Core.ServiceLocator;

namespace Pelsara.Galaga.Audio
{
    public class OnSpawnAudio : MonoBehaviour, IOnSpawn
    {
        [SerializeField]
        protected AudioGroup audioGroup;
        [SerializeField]
        protected AudioContext audioContext;

        [SerializeField]
        protected bool useGroup = true;

        protected ServiceReference<IAudioService> audioService;

        public void OnSpawn()
        {
            // The result of PlaySound is not stored, so this component cannot stop the sound.
            audioService.Reference.PlaySound(useGroup ? audioGroup.GetRandomContext() : audioContext);
        }
    }
}
