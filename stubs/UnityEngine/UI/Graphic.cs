// Part of the Unity stand-in: Graphic, the base of the UI's visible parts.
namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        [SerializeField]
        private Color graphicColor = Color.white;
        [SerializeField]
        private bool graphicRaycastTarget = true;

        // The canvas alpha CrossFadeAlpha moves; it is separate from color, as in Unity.
        private float fadeFromAlpha = 1f;
        private float fadeToAlpha = 1f;
        private float fadeStartTime;
        private float fadeDuration;
        private bool fadeIgnoresTimeScale;

        public virtual Color color
        {
            get { return graphicColor; }
            set { graphicColor = value; }
        }

        public bool raycastTarget
        {
            get { return graphicRaycastTarget; }
            set { graphicRaycastTarget = value; }
        }

        /// <summary>
        /// The canvas alpha now: it moves from where it was toward the fade target over the
        /// duration, in scaled time unless ignoreTimeScale was set.
        /// </summary>
        internal float CanvasAlpha
        {
            get
            {
                if (fadeDuration <= 0f)
                {
                    return fadeToAlpha;
                }
                float progress = (FadeClock() - fadeStartTime) / fadeDuration;
                if (progress >= 1f)
                {
                    return fadeToAlpha;
                }
                return fadeFromAlpha + (fadeToAlpha - fadeFromAlpha) * progress;
            }
        }

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            fadeFromAlpha = CanvasAlpha;
            fadeToAlpha = alpha;
            fadeIgnoresTimeScale = ignoreTimeScale;
            fadeStartTime = FadeClock();
            fadeDuration = duration;
        }

        private float FadeClock()
        {
            return fadeIgnoresTimeScale ? Time.unscaledTime : Time.time;
        }
    }
}
