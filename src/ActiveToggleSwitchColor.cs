/*
 * Tints this object's Image between a serialized active color and the color the Image had at
 * Start, which becomes the inactive color.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActiveToggleSwitchColor : MonoBehaviour
{
    [SerializeField] private Color activeColor;

    private Color inactiveColor;
    private Image icon;

    void Start()
    {
        icon = GetComponent<Image>();
        // Captured once at Start, so SetInactive restores the starting tint.
        inactiveColor = icon.color;

        GetComponent<ColorTag>().enabled = false;

    }

    public void SetActive()
    {
        icon.color = activeColor;
    }

    public void SetInactive()
    {
        icon.color = inactiveColor;
    }

}
