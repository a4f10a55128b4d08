/*
 * Shows the player's name in the UI: Start clones a text prefab under the parent container, styles
 * its TextMeshPro component, and fills it from GameSparksManager's playerName. refresh_user_name
 * later re-reads that name into the same label.
 */
using UnityEngine;

public class username_controller : SceneSingleton<username_controller>
{
    public GameObject text_generic;

    public GameObject this_text;

    public GameObject parent_container;

    // Start is called before the first frame update
    void Start()
    {

        this_text = Instantiate(text_generic, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
        this_text.transform.SetParent(parent_container.transform, false);

        this_text.GetComponent<TMPro.TextMeshProUGUI>().characterSpacing = UI_layout.main_font_kerning;
        this_text.GetComponent<TMPro.TextMeshProUGUI>().color = Colours.default_button_light;
        this_text.GetComponent<TMPro.TextMeshProUGUI>().text = GameSparksManager.Instance.playerName;
        this_text.GetComponent<TMPro.TextMeshProUGUI>().fontSize = 30;
    }

    /// <summary>
    /// Works only after Start has run, because it writes into the label Start created; the text
    /// shown always comes from GameSparksManager.
    /// </summary>
    public void refresh_user_name(string the_name)
    {
        this_text.GetComponent<TMPro.TextMeshProUGUI>().text = GameSparksManager.Instance.playerName;
    }
}
