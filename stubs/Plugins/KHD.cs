// Stand-in for the KHD Flurry Analytics plug-in (KHD): its auto-created cross-scene singleton and Flurry's calls,
// each of which logs a line instead of reaching Flurry.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace KHD
{
    /// <summary>The first use of Instance creates a GameObject holding T that survives scene loads.</summary>
    public class SingletonCrossSceneAutoCreate<T> : MonoBehaviour where T : MonoBehaviour
    {
        static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject go = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<T>();
                }
                return instance;
            }
        }
    }

    public class FlurryAnalytics : SingletonCrossSceneAutoCreate<FlurryAnalytics>
    {
        public void StartSession(string iOSApiKey, string androidApiKey, bool sendErrorsToFlurry)
        {
            Debug.Log("[Flurry] session started");
        }

        public void LogEvent(string eventName)
        {
            Debug.Log("[Flurry] " + eventName);
        }

        public void LogEventWithParameters(string eventName, Dictionary<string, string> parameters)
        {
            Debug.Log("[Flurry] " + eventName + " {" + (parameters == null ? "" : string.Join(",", parameters.Select(p => p.Key + "=" + p.Value))) + "}");
        }
    }
}
