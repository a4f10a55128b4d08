/*
 * Destroys its GameObject whenever a ResetEvent is raised. The handler is registered in Start and
 * removed in OnDestroy.
 */
using UnityEngine;

public class platform_destroy : MonoBehaviour
{

    void Start()
    {
        EventsManager.AddListener<ResetEvent>(ResetEvent);
    }
    
    void OnDestroy()
    {
        EventsManager.RemoveListener<ResetEvent>(ResetEvent);

    }

    void ResetEvent(ResetEvent evt){

        Destroy(gameObject);
        print("KILLED PLATFORM");
    }
}
