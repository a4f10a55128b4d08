/*
 * Swaps this object's Image sprite between a serialized active and inactive sprite, so a UI toggle
 * shows its current state.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActiveToggleSwitch : MonoBehaviour
{
    [SerializeField] private Sprite activeIcon;
    [SerializeField] private Sprite inactiveIcon;
    private Image icon;
    void Awake()
    {
        icon = GetComponent<Image>();
    }
    public void SetActive()
    {
        icon.sprite = activeIcon;
    }
    public void SetInactive()
    {
        icon.sprite = inactiveIcon;
    }
}
