// Stand-in for Unity's WWW and WWWForm (UnityEngine): file:// URLs are read from disk; any other URL goes to
// the pluggable WWW.Handler (the GameSparks stand-in's upload store) while the device has a network, else it fails with "no connection".
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace UnityEngine
{
    public class WWWForm
    {
        /// <summary>For handlers: the binary parts, in the order added.</summary>
        public readonly List<(string fieldName, string fileName, byte[] contents)> BinaryData = new List<(string, string, byte[])>();

        public void AddField(string fieldName, string value) { }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) { BinaryData.Add((fieldName, fileName, contents)); }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        /// <summary>Driving call: answers non-file URLs (url, form or null for a GET) with (text, error); error null on success.</summary>
        public static Func<string, WWWForm, (string text, string error)> Handler;

        public string text { get; private set; }
        public string error { get; private set; }
        public bool isDone { get; private set; }
        public override bool keepWaiting { get { return !isDone; } }

        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            string t = null, e = null;
            try
            {
                if (url != null && url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                {
                    string path = new Uri(url).LocalPath;
                    if (File.Exists(path)) t = File.ReadAllText(path);
                    else e = "Cannot connect to destination host";
                }
                else if (Handler != null && Engine.InternetReachable) (t, e) = Handler(url, form);
                else e = "no connection";
            }
            catch (Exception ex) { e = ex.Message; }
            text = t ?? "";
            error = string.IsNullOrEmpty(e) ? null : e;
            isDone = true;
        }

        /// <summary>Form-URL encoding: spaces become "+".</summary>
        public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }

        public void Dispose() { }
    }
}
