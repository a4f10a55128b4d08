/*
 * Creates one label under parent_container on Start, with shared kerning, green colour and font
 * size 30, shows Text_Data.EDITOR_level_name in it, and lets other code replace that text.
 */
using UnityEngine;
using TMPro;

public class Text_level_name : SceneSingleton<Text_level_name>
{
    public GameObject text_generic, this_text, parent_container;
    // Use this for initialization
    void Start()
    {

        this_text = Instantiate(text_generic, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
        this_text.transform.SetParent(parent_container.transform, false);
        this_text.GetComponent<TextMeshProUGUI>().characterSpacing = UI_layout.main_font_kerning;
        this_text.GetComponent<TextMeshProUGUI>().color = Colours.menu_green;
        this_text.GetComponent<TextMeshProUGUI>().text = Text_Data.EDITOR_level_name;
        this_text.GetComponent<TextMeshProUGUI>().fontSize = 30;
    }

    /// <summary>
    /// Needs Start to have run first, because this_text is only created there.
    /// </summary>
    public void update_lv_name(string level_name)
    {
        this_text.GetComponent<TextMeshProUGUI>().text = level_name;
    }
}
