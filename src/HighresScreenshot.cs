/*
 * A debug helper. K saves a numbered screenshot and L toggles the game between paused and running.
 * The counter is stored in PlayerPrefs, which returns 0 when the key is missing, so numbering
 * continues across sessions (for example, a stored 4 makes the next file Screenshot5.png).
 */
using UnityEngine;

public class HighresScreenshot : MonoBehaviour
{
  int screenshotNumber;
  bool paused;

    // Use this for initialization
    void Start()
    {
        screenshotNumber = PlayerPrefs.GetInt("ScreenshotNumber");
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.K))
        {
            screenshotNumber++;
            PlayerPrefs.SetInt("ScreenshotNumber", screenshotNumber);

            // The supersize factor of 3 renders the image at three times the screen resolution.
            // For example, a 1920x1080 screen gives a 5760x3240 image.
            Application.CaptureScreenshot("Screenshot" + screenshotNumber + ".png", 3);
        }

        if (Input.GetKeyDown(KeyCode.L))
        {
            if (!paused)
            {
                Time.timeScale = 0;
            }
            else
            {
                Time.timeScale = 1;
            }

            paused = !paused;
        }
    }
}
