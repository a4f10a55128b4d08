/*
 * Starts hidden. Its retry handler rechecks the local connection and, only when it is up, tells
 * NetworkPrompt to rerun the pending operation.
 */
using UnityEngine;
using UnityEngine.UI;

public class NetworkIssueScreen : MonoBehaviour
{
    [SerializeField] private Button confirmButton;

    protected void Awake()
    {
        gameObject.SetActive(false);
    }

    public void OnRetryPressed()
    {
        if (Singleton<GameSparksManager>.Instance.CheckLocalConnection())
        {
            SceneSingleton<NetworkPrompt>.Instance.OnNetworkIssueResolved();
        }
    }
}
