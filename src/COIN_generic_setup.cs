/*
 * Builds a coin label when the object wakes. It clones a text prefab under a container and styles
 * it with the shared kerning, the coin colour and the coins font size. It makes the text's width
 * follow its content, then clones a coin image as a child of that text. set_up then picks the
 * text's pivot from a type number, so the label either centres on its anchor or grows leftward
 * from it.
 */
using UnityEngine;

public class COIN_generic_setup : MonoBehaviour
{

    public GameObject generic_text;
    public GameObject coin_image;
    public GameObject parent_container;
    GameObject this_coin_text;
    GameObject this_coin_image;
    public int this_type;

    void Awake()
    {
        this_coin_text = Instantiate(generic_text, new Vector3(0f, 0f, 0f), Quaternion.Euler(0.0f, 0.0f, 0.0f));
        this_coin_text.transform.SetParent(parent_container.transform, false);

        this_coin_text.GetComponent<TMPro.TextMeshProUGUI>().characterSpacing = UI_layout.main_font_kerning;
        this_coin_text.GetComponent<TMPro.TextMeshProUGUI>().color = Colours.coin_colour;
        this_coin_text.GetComponent<TMPro.TextMeshProUGUI>().text = "coin text";
        this_coin_text.GetComponent<TMPro.TextMeshProUGUI>().fontSize = UI_layout.coins_canvas_font_size;

        // PreferredSize makes the text rect's width follow the string, so the pivot chosen in
        // set_up decides which side the label grows toward.
        UnityEngine.UI.ContentSizeFitter contentSizeFitter = this_coin_text.AddComponent<UnityEngine.UI.ContentSizeFitter>() as UnityEngine.UI.ContentSizeFitter;
        contentSizeFitter.horizontalFit = UnityEngine.UI.ContentSizeFitter.FitMode.PreferredSize;

        // Parenting with worldPositionStays false turns (-15, 0, 0) into a local offset, placing
        // the image 15 units left of the text's pivot.
        this_coin_image = Instantiate(coin_image, new Vector3(-15f, 0f, 0f), Quaternion.Euler(0.0f, 0.0f, 0.0f));
        this_coin_image.transform.SetParent(this_coin_text.transform, false);
        this_coin_image.GetComponent<UnityEngine.UI.Image>().color = Colours.coin_colour;

        // set_up relies on this_coin_text, which exists only once Awake has run, so an outside
        // call to set_up before Awake would have nothing to change.
        set_up(this_type);
    }

    public void set_up(int type)
    {
        this_type = type;

        // Type 0 centres the pivot, and type 1 moves it to the right edge so longer text extends
        // leftward. Any other value keeps the prefab's pivot.
        if (this_type == 0)
        {
            this_coin_text.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
        }

        if (this_type == 1)
        {
            this_coin_text.GetComponent<RectTransform>().pivot = new Vector2(1, 0.5f);
        }


    }

}
