/*
 * Lazily loads a singleton from a Resources prefab whose path is the type's full name. The
 * prefab's own ResourcesSingleton component decides what Instance returns. Either the prefab is
 * instantiated and kept across scene loads, or the component on the prefab asset itself is used.
 */
using UnityEngine;

public class ResourcesSingleton<T> : MonoBehaviour where T : MonoBehaviour
{

    #region Static Members
    private static T _instance;
    private static object _lock = new object();
    #endregion

    #region Members

    [SerializeField] public bool instantiateObject;

    #endregion

    #region Properites

    /// <summary>
    /// The current instance, loaded from Resources on first use.
    /// </summary>
    public static T Instance
    {
        get
        {
            // Once the application is quitting, this returns null for the rest of the session
            // and never loads again.
            if (applicationIsQuitting)
            {
                Debug.LogWarning("[Singleton] Instance '" + typeof(T) +
                    "' already destroyed on application quit." +
                    " Won't create again - returning null.");
                return null;
            }

            lock (_lock)
            {
                if (_instance == null)
                {
                    // If no asset exists at this path, Load returns null and the next line throws
                    // a NullReferenceException.
                    Object asset = Resources.Load(typeof(T).ToString());
                    

                    bool instantiate = ((GameObject)asset).GetComponent<ResourcesSingleton<T>>().instantiateObject;
                    if (instantiate)
                    {
                        _instance = Instantiate((GameObject)asset).GetComponent<T>();
                        DontDestroyOnLoad(_instance);
                    }
                    else
                    {
                        // The returned component belongs to the uninstantiated asset, not to a
                        // scene object, so Unity sends it no Awake or Update calls.
                        _instance = ((GameObject)asset).GetComponent<T>();
                    }
                }

                return _instance;
            }
        }
    }

    #endregion


    #region Destruction

    private static bool applicationIsQuitting = false;

    public virtual void OnDestroy()
    {
        // Clears the cache so that, unless the application is quitting, the next Instance access
        // loads again.
        if (_instance == this)
            _instance = null;
    }

    private void OnApplicationQuit()
    {
        applicationIsQuitting = true;
    }
    #endregion
}
