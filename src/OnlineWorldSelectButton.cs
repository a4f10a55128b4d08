using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A category card in the online carousel that reports its category term when scrolled near its
/// centre value.
/// </summary>
public class OnlineWorldSelectButton : MonoBehaviour
{
    private float centreValueInScrollRect;
    private float distanceBetweenObjects;

    //How close the centre the item needs to be to become "in focus"
    private float distanceFromCentre = .5f;

    [SerializeField]
    [Term]
    private string categoryTerm;

    [SerializeField]
    private ScrollRect rect;

    //Called when item is centre of scroll view, giving load category name
    private Action<string> onItemInFocus;

    private void Awake()
    {
        // Subscribes in Awake, before Initialize sets the spacing; until then both values are zero
        // and the range check never passes.
        rect.onValueChanged.AddListener(OnScrollRectValueChanged);
    }

    public void Initialize(float distanceBetweenObj, float centreValue, Action<string> onItemFocussed)
    {
        distanceBetweenObjects = distanceBetweenObj;
        centreValueInScrollRect = centreValue;
        // Uses += so every call to Initialize adds another handler, and each one runs on focus.
        onItemInFocus += onItemFocussed;
    }

    public void OnScrollRectValueChanged(Vector2 normalizedPosition)
    {
        float distanceFromCentreToCheck = Mathf.Abs(normalizedPosition.x - centreValueInScrollRect);

        if (distanceFromCentreToCheck < distanceBetweenObjects * distanceFromCentre)
        {
            //This object is in a position to load the category name
            if (onItemInFocus != null)
            {
                onItemInFocus(categoryTerm);
            }
        }
    }
}
