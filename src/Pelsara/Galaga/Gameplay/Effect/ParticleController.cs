using UnityEngine;

namespace Pelsara.Galaga.Gameplay.Effect
{
    /// <summary>
    /// Plays and stops the particle systems of an effect.
    /// </summary>
    public class ParticleController : MonoBehaviour
    {
        public void Play()
        {
            ParticleSystem[] particleSystems = GetComponentsInChildren<ParticleSystem>(true);
            for (int i = 0; i < particleSystems.Length; i++)
                particleSystems[i].Play();
        }

        public void Stop()
        {
            ParticleSystem[] particleSystems = GetComponentsInChildren<ParticleSystem>(true);
            for (int i = 0; i < particleSystems.Length; i++)
                particleSystems[i].Stop();
        }

        /// <summary>
        /// Plays on unscaled time, so the effect runs while the game is paused.
        /// </summary>
        public void PlayUnscaled()
        {
            // TODO ParticleController.PlayUnscaled: play the effect on unscaled time.
            throw new System.NotImplementedException();
        }
    }
}
