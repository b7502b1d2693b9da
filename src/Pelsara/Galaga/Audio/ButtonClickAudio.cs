/*
 * Plays a configured sound each time the sibling Button is clicked. The listener is added when the
 * component is enabled and removed when it is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

using Pelsara.Framework.Audio;
using Pelsara.Framework.Core.ServiceLocator;

namespace Pelsara.Galaga.Audio
{
    [RequireComponent(typeof(Button))]
    public class ButtonClickAudio : MonoBehaviour
    {
        [SerializeField]
        private AudioContext audioContext;

        private Button button;

        private ServiceReference<IAudioService> audioService;

        private void OnEnable()
        {
            button = GetComponent<Button>();

            if (button == null)
            {
                Debug.LogError("Trying to add listener to button OnClick, but no button component was found!");
                return;
            }

            // Because the listener is added again on each enable, the matching removal in
            // OnDisable is needed. Without it, repeated enable cycles would stack listeners and
            // play the sound more than once per click.
            button.onClick.AddListener(OnClick);
        }

        private void OnClick()
        {
            audioService.Reference.PlaySound(audioContext);         
        }

        /// <summary>
        /// The null check covers the case where OnEnable found no Button and returned early.
        /// </summary>
        private void OnDisable()
        {
            if (button != null)
            {
                button.onClick.RemoveListener(OnClick);
            }
        }
    }
}
