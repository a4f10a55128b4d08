using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits beside a horizontal ScrollRect of NumberOfScreens evenly spaced pages. When the finger is
/// lifted the rect glides to the nearest page; Reset holds it where it was put, and SetEndTarget
/// glides it to another position.
/// </summary>
public class ScrollRectSnapHelper : MonoBehaviour {
    public int NumberOfScreens;

    [SerializeField] private float snapSpeed = 10f;

    private ScrollRect scrollRect;
    private float target;
    private bool targetSet;

    private void Awake() {
        scrollRect = GetComponent<ScrollRect>();
    }

    public void Reset(float lastScrollValue) {
        SetEndTarget(lastScrollValue);
    }

    public void SetEndTarget(float target) {
        this.target = target;
        targetSet = true;
    }

    private void Update() {
        // With a single page there is nothing to snap between.
        if (NumberOfScreens < 2) return;

        // A drag clears the target, so the release snaps to the page nearest to where it ended.
        if (Input.GetMouseButton(0)) {
            targetSet = false;
            return;
        }

        float position = scrollRect.horizontalNormalizedPosition;
        if (!targetSet) {
            float pages = NumberOfScreens - 1;
            SetEndTarget(Mathf.Clamp(Mathf.Round(position * pages) / pages, 0f, 1f));
        }

        if (position == target) return;

        // Covers a sixth of the remaining gap each frame at 60 fps, landing within about 0.6 s.
        position = Mathf.Lerp(position, target, snapSpeed * Time.deltaTime);
        if (Mathf.Abs(position - target) < 0.001f) position = target;
        scrollRect.horizontalNormalizedPosition = position;
    }
}
