/*
 * Stores an upload id and passes it to the click callback set by Initalize; a click before
 * Initalize does nothing.
 */
using System;
using UnityEngine;

public class DownloadLevelButton : MonoBehaviour
{
    string uploadId;
    Action<string> onClick;

    public void Initalize(string id, Action<string> click)
    {
        uploadId = id;
        onClick = click;
    }

    public void OnClicked()
    {
        if (onClick != null)
            onClick(uploadId);
    }
}
