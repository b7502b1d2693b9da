using UnityEngine;

namespace Pelsara.Galaga.Gameplay.Effect
{
    /// <summary>
    /// Plays and stops the particle systems of an effect.
    /// </summary>
    public class ParticleController : MonoBehaviour
    {
        private bool unscaled;

        public void Play()
        {
            unscaled = false;
            ParticleSystem[] particleSystems = GetComponentsInChildren<ParticleSystem>(true);
            for (int i = 0; i < particleSystems.Length; i++)
                particleSystems[i].Play();
        }

        public void Stop()
        {
            unscaled = false;
            ParticleSystem[] particleSystems = GetComponentsInChildren<ParticleSystem>(true);
            for (int i = 0; i < particleSystems.Length; i++)
                particleSystems[i].Stop();
        }

        /// <summary>
        /// Plays on unscaled time, so the effect runs while the game is paused.
        /// </summary>
        public void PlayUnscaled()
        {
            unscaled = true;
            Simulate(0f, true);
        }

        /// <summary>
        /// While playing unscaled, the systems are moved on by real time each frame.
        /// </summary>
        private void Update()
        {
            if (unscaled)
            {
                Simulate(Time.unscaledDeltaTime, false);
            }
        }

        private void Simulate(float time, bool restart)
        {
            ParticleSystem[] particleSystems = GetComponentsInChildren<ParticleSystem>(true);
            for (int i = 0; i < particleSystems.Length; i++)
                particleSystems[i].Simulate(time, false, restart);
        }
    }
}
