/*
 * Confirmation panel for sharing the level open in the editor. Each time it is enabled it shows
 * that level's name, or defaultLevelName when the name is empty. Share passes the level's name and
 * array to NetworkPrompt as an upload, with uploadSuccess and uploadFailed as the result events.
 * Cancel hides the panel.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;

public class UploadConfirmationCanvas : MonoBehaviour {
    [SerializeField] private TextMeshProUGUI levelNameText;
    private string lvlNameString;
    [SerializeField] private UnityEvent uploadSuccess;
    [SerializeField] private UnityEvent uploadFailed;
    [SerializeField] private string defaultLevelName = "Unnamed";

    private void OnEnable() {
        lvlNameString = SceneSingleton<LevelEditorLevelGenerator>.Instance.GetCurrentLevel().levelName;
        if (string.IsNullOrEmpty(lvlNameString)) {
            lvlNameString = defaultLevelName;
        }
        levelNameText.text = lvlNameString;
    }

    public void OnCancelPressed() {
        gameObject.SetActive(false);
    }

    public void OnSharePressed() {
        var userGeneratedLevelEntry = SceneSingleton<LevelEditorLevelGenerator>.Instance.GetCurrentLevel();
        SceneSingleton<NetworkPrompt>.Instance.AttemptNetworkOperation (NETWORK_OPERATIONS.UPLOAD, uploadSuccess, uploadFailed, userGeneratedLevelEntry.levelName, userGeneratedLevelEntry.levelArray);
    }
}
