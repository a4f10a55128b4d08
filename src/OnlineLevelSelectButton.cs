using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A card in the online level carousel that reports its own level when the scroll position comes
/// near its centre value, and passes its upload id on when clicked.
/// </summary>
public class OnlineLevelSelectButton : MonoBehaviour
{
    private float centreValueInScrollRect;
    private float distanceBetweenObjects;
    private string levelName;
    private string creator;
    private string uploadId;
    private int ratingCount;

    //How close the centre the item needs to be to become "in focus"
    private float distanceFromCentre = .5f;

    //Called when item is centre of scroll view, giving load level name and creator name
    private Action<string, string, int> onItemInFocus;

    //Called when item is selected, giving its upload id
    private Action<string> onItemClick;

    public void Initialize(Action<string, string, int> focusAction, Action<string> selectAction, string lvlName, string creatorName, string uploadID, int ratings, float distanceBetweenObj, float centreValue, ScrollRect scrollRectToListenTo)
    {
        distanceBetweenObjects = distanceBetweenObj;
        centreValueInScrollRect = centreValue;

        scrollRectToListenTo.onValueChanged.AddListener(OnScrollRectValueChanged);
        levelName = lvlName;
        creator = creatorName;
        uploadId = uploadID;
        ratingCount = ratings;
        onItemInFocus = focusAction;
        onItemClick = selectAction;
    }

    /// <summary>
    /// Fires on every scroll change while within range, so the focus callback can run many times in
    /// a row for the same item.
    /// </summary>
    public void OnScrollRectValueChanged(Vector2 normalizedPosition)
    {
        float distanceFromCentreToCheck = Mathf.Abs(normalizedPosition.x - centreValueInScrollRect);

        // With a spacing of 0.1 the item counts as in focus while the normalized x is within 0.05
        // of its centre, so neighbouring items never overlap.
        if (distanceFromCentreToCheck < distanceBetweenObjects * distanceFromCentre)
        {
            //This object is in a position to load the level and player names
            if (onItemInFocus != null)
            {
                onItemInFocus(levelName, creator, ratingCount);
            }
        }
    }

    /// <summary>
    /// The names are stored before the callback so whatever the callback opens can read them back
    /// from PlayerPrefs.
    /// </summary>
    public void OnSelected()
    {
        PlayerPrefs.SetString("ONLINE_LEVEL_NAME", levelName);
        PlayerPrefs.SetString("ONLINE_LEVEL_PLAYER_NAME", creator);
        if(onItemClick != null)
        {
            onItemClick(uploadId);
        }
        
    }

    /// <summary>
    /// Must be given the same ScrollRect passed to Initialize, or the listener stays attached and
    /// keeps firing after the item is gone.
    /// </summary>
    public void UnInitialize(ScrollRect rect)
    {
        rect.onValueChanged.RemoveListener(OnScrollRectValueChanged);
    }

    
}
