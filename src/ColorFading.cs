/*
 * Maps a horizontal scroll position from 0 to 1 to a color blended across a list of tagged colors,
 * which are resolved through ColorManager at Awake, and passes the result to UILevelGeneration.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorFading : MonoBehaviour
{
    [SerializeField][ColorAttribute]private string[] colorTags;
    private Color[] colors;
    private float staggerRate;

    void Awake()
    {
        colors = new Color[colorTags.Length];
        for(int i = 0; i< colorTags.Length; i++)
        {
            Color newColor = ResourcesSingleton<ColorManager>.Instance.GetColorFromTag(colorTags[i],out bool found);
            // A tag that is not found leaves its slot at the default Color, transparent black.
            if (found)
            {
                colors[i] = newColor;
            }
        }
        // Scroll span between neighbouring colors; with 5 colors it is 0.25. The blending below
        // expects two or more colors.
        staggerRate = 1.0f / (colors.Length - 1);
        // Applies the first color at startup, not instantly.
        OnValueUpdated(Vector2.zero, false);
    }

    public void OnValueUpdated(Vector2 normalizedScrollVector)
    {
        OnValueUpdated(normalizedScrollVector, false);
    }

    public void OnValueUpdated(Vector2 normalizedScrollVector, bool updateInstantly)
    {
        float result = normalizedScrollVector.x;
        Color newColor = Color.white;
        if (result> 0 && result < 1)
        {
            // Example with 5 colors: x = 0.6 gives index 2.4, so colors 2 and 3 are blended with
            // weight (0.6 % 0.25) / 0.25 = 0.4.
            float index = result / staggerRate;
            int firstColor = 0;
            int secondColor = 0;
            firstColor = Mathf.FloorToInt(index);
            secondColor = firstColor + 1;

            newColor = Color.Lerp(colors[firstColor], colors[secondColor], (result % staggerRate) / staggerRate);
        }
        else if (result >= 1)
        {
            newColor = colors[colors.Length - 1];
        }
        else if (result <= 0)
        {
            newColor = colors[0];
        }
        SceneSingleton<UILevelGeneration>.Instance.SetColor(newColor, updateInstantly);
    }
}
