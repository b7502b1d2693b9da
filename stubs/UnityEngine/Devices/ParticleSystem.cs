// Part of the Unity stand-in: ParticleSystem, which keeps its playing state and time (no particles).
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        [SerializeField]
        private float systemDuration = 5f;
        [SerializeField]
        private bool systemLoop = true;

        private bool playing;
        private float systemTime;

        public bool loop
        {
            get { return systemLoop; }
            set { systemLoop = value; }
        }

        public bool isPlaying
        {
            get { return playing; }
        }

        /// <summary>
        /// Starts the system from the beginning unless it is already playing.
        /// </summary>
        public void Play()
        {
            if (!playing)
            {
                systemTime = 0f;
            }
            playing = true;
        }

        public void Stop()
        {
            playing = false;
        }

        /// <summary>
        /// Moves the system on by t seconds (from the start with restart) and leaves it paused, as Unity does;
        /// withChildren moves the systems below it too.
        /// </summary>
        public void Simulate(float t, bool withChildren, bool restart)
        {
            ParticleSystem[] systems = withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
            for (int i = 0; i < systems.Length; i++)
            {
                if (restart)
                {
                    systems[i].systemTime = 0f;
                }
                systems[i].systemTime += t;
                systems[i].playing = false;
            }
        }

        /// <summary>
        /// Scaled time moves the system; without loop it stops after one duration.
        /// </summary>
        protected internal override void EngineTick(float deltaTime, float unscaledDeltaTime)
        {
            if (!playing)
            {
                return;
            }

            systemTime += deltaTime;
            if (!systemLoop && systemTime >= systemDuration)
            {
                playing = false;
            }
        }
    }
}
