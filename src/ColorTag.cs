/*
 * Applies the ColorManager colour for colorTag to this object's UI Graphic on start and, as it
 * also runs in edit mode, after each inspector change.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class ColorTag : MonoBehaviour
{
    [Color] public string colorTag;
    private Graphic graphic;

    private void Start()
    {
        graphic = GetComponent<Graphic>();
        SetColorForObject();
    }

    private void OnValidate()
    {
        // OnValidate can run before Start, so the Graphic is fetched here too.
        if(graphic == null)
        {
            graphic = GetComponent<Graphic>();
        }
        if(ColorManager.Instance != null)
        {
            SetColorForObject();
        }
    }

    private void SetColorForObject()
    {
        bool succeeded = false;
        Color color = ColorManager.Instance.GetColorFromTag(colorTag, out succeeded);
        if (succeeded)
        {
            graphic.color = color;
        }
        else
        {
            Debug.Log(gameObject.name);
        }
    }
}
