/*
 * Keeps a single AudioListener across scene loads. The first instance adds the listener and
 * persists, and every later copy destroys its own GameObject.
 */
using UnityEngine;

public class CreateAudioListener : MonoBehaviour
{
    private static AudioListener audioListener;

    void Awake()
    {
        if(audioListener == null)
        {
            audioListener = gameObject.AddComponent<AudioListener>();
            DontDestroyOnLoad(this);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
