/*
 * Shows a splash screen during scene loading. It survives the load and plays splash music once the
 * audio service is ready, when the stored MuteMusic flag is true, which is also its default. It
 * then waits one second and loads Main. After minimalLoadingTime real seconds it fades its UI
 * graphics, disables its collider, waits until the splash music stops, starts the menu music and
 * destroys itself.
 */
using Pelsara.Framework.Audio;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Routines;
using Pelsara.Framework.Utilities;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using Pelsara.Galaga.Audio;

public class SplashScreen : MonoBehaviour
{
    [SerializeField]
    private AudioContext splashMusic;

    [SerializeField]
    private ServiceReference<IAudioService> audioService;

    [SerializeField]
    private float minimalLoadingTime = 3f;

    [SerializeField]
    private float fadeDuration = 0.3f;

    private void Awake()
    {
        // Keeps the object, and so the loading coroutine, alive across the LoadScene call below.
        DontDestroyOnLoad(this);

        audioService.WaitForInstance(OnAudioServiceReady, ServiceInstanceState.Ready);

        Routine.Start(LoadingEnumerator(), this);
    }

    private void OnAudioServiceReady(IAudioService instance)
    {
        var musicEnabled = PlayerPrefsUtility.GetBool("MuteMusic", true);
        if (musicEnabled)
        {
            instance.PlaySound(splashMusic);
        }
    }

    private IEnumerator LoadingEnumerator()
    {
        yield return new WaitForSeconds(1f);

        SceneManager.LoadScene("Main");

        // Real seconds, so the wait does not depend on Time.timeScale, unlike the scaled
        // WaitForSeconds waits around it.
        yield return new WaitForRealSeconds(minimalLoadingTime);

        var graphics = GetComponentsInChildren<Graphic>();
        for (int i = 0; i < graphics.Length; i++)
            graphics[i].CrossFadeAlpha(0, fadeDuration, false);

        yield return new WaitForSeconds(fadeDuration);

        // A Collider must exist among the children, or this line throws.
        GetComponentInChildren<Collider>().enabled = false;

        // Polled once per frame. If the music never started, the loop ends at once.
        while (audioService.Reference.IsPlaying(splashMusic))
        {
            yield return null;
        }

        // Relies on a StageAudio object existing in the newly loaded scene.
        FindObjectOfType<StageAudio>().PlayMenuMusic();

        Destroy(gameObject);
    }
}
