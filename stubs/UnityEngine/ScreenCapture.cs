// Stand-in for Unity's ScreenCapture (UnityEngine): nothing is drawn, so the file holds a blank placeholder image.
using System.IO;

namespace UnityEngine
{
    public static class ScreenCapture
    {
        /// <summary>As on a phone, a relative name is written under persistentDataPath.</summary>
        public static void CaptureScreenshot(string filename)
        {
            string path = Path.IsPathRooted(filename) ? filename : Path.Combine(Application.persistentDataPath, filename);
            File.WriteAllBytes(path, new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
        }
    }
}
