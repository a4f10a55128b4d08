using UnityEngine;

public class LIKES_generic_setup : MonoBehaviour
{

    public GameObject generic_text;
    public GameObject like_image;
    public GameObject parent_container;
    GameObject this_like_text;
    GameObject this_like_image;

    void Awake()
    {
        // Built like COIN_generic_setup: the label is the first child and the heart icon is the
        // label's first child, so callers reach them with GetChild(0) and GetChild(0).GetChild(0).
        this_like_text = Instantiate(generic_text, new Vector3(0f, 0f, 0f), Quaternion.Euler(0.0f, 0.0f, 0.0f));
        this_like_text.transform.SetParent(parent_container.transform, false);

        this_like_text.GetComponent<TMPro.TextMeshProUGUI>().characterSpacing = UI_layout.main_font_kerning;
        this_like_text.GetComponent<TMPro.TextMeshProUGUI>().text = "likes text";
        this_like_text.GetComponent<TMPro.TextMeshProUGUI>().fontSize = UI_layout.coins_canvas_font_size;

        UnityEngine.UI.ContentSizeFitter contentSizeFitter = this_like_text.AddComponent<UnityEngine.UI.ContentSizeFitter>() as UnityEngine.UI.ContentSizeFitter;
        contentSizeFitter.horizontalFit = UnityEngine.UI.ContentSizeFitter.FitMode.PreferredSize;

        this_like_image = Instantiate(like_image, new Vector3(-15f, 0f, 0f), Quaternion.Euler(0.0f, 0.0f, 0.0f));
        this_like_image.transform.SetParent(this_like_text.transform, false);

        set_up(0);
    }

    /// <summary>
    /// Likes are drawn in the explore colour. Type 0 grows the label from its centre, type 1 pins
    /// its right edge; callers may recolour afterwards.
    /// </summary>
    public void set_up(int type)
    {
        this_like_text.GetComponent<TMPro.TextMeshProUGUI>().color = Colours.UI_explore;
        this_like_image.GetComponent<UnityEngine.UI.Image>().color = Colours.UI_explore;

        if (type == 0)
        {
            this_like_text.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
        }

        if (type == 1)
        {
            this_like_text.GetComponent<RectTransform>().pivot = new Vector2(1, 0.5f);
        }
    }

}
