/*
 * Grows a list item as the ScrollRect's horizontal position nears the item's own centre value, and
 * calls its onFocussed listeners while it stays near. Initialize must be called with the spacing,
 * the centre value and the ScrollRect before the item reacts. UnInitialize must be called with the
 * same ScrollRect before the item is destroyed.
 */
using UnityEngine;
using UnityEngine.Events;
using System;
using UnityEngine.UI;

public class ScaleWhenCentred : MonoBehaviour {
    private Vector3 startScale;
    private float centreValueInScrollRect;
    private float distanceBetweenObjects;

    [SerializeField] private Action onFocussed;
    [SerializeField] private float scaleToAdd = 0.5f;
    private float distanceFromCentre = 0.5f;


    private void Awake() {
        startScale = transform.localScale;
    }

    public void AddListener(Action focussed) {
        onFocussed += focussed;
    }

    public void RemoveListener(Action focussed) {
        onFocussed -= focussed;
    }

    public void Initialize(float distanceBetweenObj, float centreValue, ScrollRect scrollRectToListenTo) {
        distanceBetweenObjects = distanceBetweenObj;
        centreValueInScrollRect = centreValue;
        scrollRectToListenTo.onValueChanged.AddListener(OnScrollRectValueChanged);
    }

    public void OnScrollRectValueChanged(Vector2 normalizedPosition) {
        float distance = Mathf.Abs(normalizedPosition.x - centreValueInScrollRect);

        // Half the spacing, so the zones of neighbouring items meet at their midpoint. For
        // example, a spacing of 0.25 gives 0.125. For an item centred at 0.5 with x at 0.55, the
        // distance 0.05 gives 0.6 × 0.5 = 0.3 added to each axis.
        float distanceBetweenCentreAndEdge = distanceBetweenObjects * distanceFromCentre;

        if (distance < distanceBetweenCentreAndEdge) {
            float distancePercentage = 1 - (distance / distanceBetweenCentreAndEdge);
            float newScale = distancePercentage * scaleToAdd;
            transform.localScale = startScale + new Vector3(newScale, newScale, newScale);

            if (onFocussed != null) onFocussed();
        }
        else {
            transform.localScale = startScale;
        }
    }

    public void UnInitialize(ScrollRect rect) {
        rect.onValueChanged.RemoveListener(OnScrollRectValueChanged);
    }
}
