using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Takes the share image: the title overlay (level name, score, icons) is shown for the frame that
/// is captured to Screenshot.jpg under persistentDataPath, which Win_Menu_Manager_2 reads back.
/// </summary>
public class Screen_capture : SceneSingleton<Screen_capture>
{
    public GameObject screenshot_titles;

    const string FILE_NAME = "Screenshot.jpg";

    public void CaptureScreenshot_titles()
    {
        StartCoroutine(capture_with_titles());
    }

    IEnumerator capture_with_titles()
    {
        if (screenshot_titles != null)
            screenshot_titles.SetActive(true);

        // Written at the end of this frame, into persistentDataPath on a phone.
        ScreenCapture.CaptureScreenshot(FILE_NAME);
        yield return new WaitForEndOfFrame();
        yield return null;

        if (screenshot_titles != null)
            screenshot_titles.SetActive(false);
    }

    public void clear_data_when_leaving_level()
    {
        if (screenshot_titles != null)
            screenshot_titles.SetActive(false);

        string path = Application.persistentDataPath + "/" + FILE_NAME;
        if (File.Exists(path))
            File.Delete(path);
    }
}
