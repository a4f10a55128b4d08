using UnityEngine;

public abstract class SceneSingleton<T> : MonoBehaviour
    where T : SceneSingleton<T>
{
    static T sInstance = null;
    static object _lock = new object();

    //note: has to be awake or else instance is still null the next frame giving animator null components etc.

    protected virtual void Awake()
    {
        // The first instance to wake up becomes the singleton; later instances are not destroyed
        // and simply go unused.
        if (sInstance == null)
            sInstance = (T)this;
    }


    public static T Instance
    {
        get
        {
            if (sInstance == null)
            {
                // If Instance is read before Awake has run, the instance is found by searching the
                // scene.
                sInstance = FindObjectOfType(typeof(T)) as T;

                if (sInstance == null)
                {
                    Debug.LogError("An instance of " + typeof(T) + " is should be present in the scene!");
                }
            }
            return sInstance;
        }

    }

    bool m_bIsObjectDestroyed = false;

    protected virtual void OnDestroy()
    {
        // Guards against the destroyed hook running more than once for the same object.
        if (!m_bIsObjectDestroyed)
        {
            m_bIsObjectDestroyed = true;
            OnSceneSingletonDestroyed();
        }
    }

    protected virtual void OnSceneSingletonDestroyed()
    {
        // This is for override.
    }
}
