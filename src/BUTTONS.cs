/*
Script for generic buttons in the menu
*/

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Builds menu buttons from prefabs in code and hands each new button back to the caller.
/// make_dynamic_button takes four small integer codes and uses them in order: y_pos picks a
/// vertical offset, type_width together with x_pos picks the anchors and a fixed size, type_content
/// picks the label or icon placed inside, and type_colour tints the button background. The colour
/// step reads the solution and butt_image fields that the content step may have just filled, which
/// is why they live on the singleton and are reset at the start of each call. Sprites, prefabs and
/// the COINS and LIKES templates are set on the component, and every label string comes from
/// Text_Data.
/// </summary>
public class BUTTONS : SceneSingleton<BUTTONS>
{
    /// <summary>
    /// Prefab cloned by make_dynamic_button. Its root must carry an Image and a RectTransform,
    /// because both are fetched and written directly with no check.
    /// </summary>
    public GameObject button_dynamic;
    /// <summary>
    /// Prefab cloned only by generic_button.
    /// </summary>
    public GameObject button_static;
    /// <summary>
    /// Template for every icon child. It is cloned as an Image component, so each clone can be
    /// parented and resized straight away.
    /// </summary>
    public Image button_image;
    public Sprite image_close;
    public Sprite image_retry;
    public Sprite image_resume;
    public Sprite image_share_android;
    public Sprite image_share_ios;
    public Sprite image_solution_unlocked;
    public Sprite image_solution_unlocked_double;
    public Sprite image_solution_locked;
    public Sprite image_watch_ad;
    public Sprite image_padlock;
    public Sprite image_report;
    public Sprite image_wireframe_buton;
    /// <summary>
    /// Template for the coin cost badge. Its first child must hold a TextMeshProUGUI, and that
    /// child's first child must hold an Image, because content code 2 reaches both by index.
    /// </summary>
    public GameObject COINS;
    /// <summary>
    /// Template for the likes cost badge, with the same child layout as COINS plus a
    /// LIKES_generic_setup component on its root.
    /// </summary>
    public GameObject LIKES;
    /// <summary>
    /// Template for every text label inside a button.
    /// </summary>
    public TextMeshProUGUI generic_text;
    /// <summary>
    /// Both fields are instance fields on the singleton, cleared on each make_dynamic_button call,
    /// so colour code 7 only recolours a label or icon that was built for this button.
    /// </summary>
    TextMeshProUGUI solution;
    Image butt_image;
    
    /// <summary>
    /// Clones the static prefab at world position (x_pos, y_pos) with no rotation and no parent, so
    /// the caller must parent it and place it in a canvas itself.
    /// </summary>
    public GameObject generic_button(int x_pos, int y_pos)
    {
        GameObject pop_up_button = Instantiate(button_static, new Vector3(x_pos, y_pos, 0), Quaternion.Euler(0, 0, 0));
        return pop_up_button;
    }
    
    public void set_coind_value(int coin_num)
    {
    }

    /// <summary>
    /// Creates one dynamic button under parent and returns it. Each integer code is matched by a
    /// chain of separate ifs, so a value that no branch lists simply skips that step. The button
    /// then keeps the prefab's layout, has no inner content, or keeps the prefab's colour. The
    /// content and colour codes are independent, so any label can be combined with any tint.
    /// </summary>
    public GameObject make_dynamic_button(int type_width, int type_content, int type_colour, int x_pos, int y_pos, bool wireframe = false, GameObject parent = null)
    {
        // Vertical offset from the parent's vertical centre, chosen below from y_pos. It stays 0
        // for y_pos 0 and for any unlisted code.
        int y_pos_f = 0;

        // Height shared by every layout branch. Each branch sets the bottom at y_pos_f minus 38
        // and the top at y_pos_f plus 38.
        float destroy_button_height = 76;
        // Inset from the parent's outer edge used by the two half-width layouts.
        int destroy_button_width_position = 50;
        // Inset from the parent's edge for the corner-anchored square buttons.
        int destroy_button_width_position_2half = 75;
        // Used only as this value divided by 2. With integer division that is 20, so a left and
        // right pair leaves a 40-unit gap at the centre.
        int destroy_button_width_position_3half = 40;
        // Width of the square buttons. It matches the 76 height, so these buttons come out square.
        int destroy_button_width_position_rootthreehalf = 76;

        // Created at the origin. The real placement comes from the RectTransform values set below,
        // after parenting.
        GameObject destroy_button = Instantiate(button_dynamic, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
        // Content codes 10, 13, 14 and 15 fill butt_image, and codes 13 and 14 fill solution.
        // Every other code leaves both null for the colour step.
        solution = null;
        butt_image = null;
        
        // parent is read here, so a call must pass one. Passing false keeps the clone's local
        // values, so the anchors and offsets below are measured inside parent.
        destroy_button.transform.SetParent(parent.transform, false);

        // Only the sprite is swapped. The type_colour step further down still tints this wireframe
        // sprite.
        if (wireframe) destroy_button.GetComponent<Image>().sprite = image_wireframe_buton;

        // Maps the y_pos code to a pixel offset. For example, y_pos 6 gives y_pos_f = 20, so a
        // matching layout branch sets its bottom at 20 − 38 = −18 and its top at 20 + 38 = 58.
        if (y_pos == 0) { y_pos_f = 0; }
        if (y_pos == 1) { y_pos_f = UI_layout.button_smallback_footer_y; }
        if (y_pos == 2) { y_pos_f = UI_layout.button_medback_footer_y; }
        if (y_pos == 3) { y_pos_f = UI_layout.button_superlargeback_footer_y; }
        if (y_pos == 4) { y_pos_f = UI_layout.button_largeback_footer_y; }
        if (y_pos == 5) { y_pos_f = UI_layout.button_pause_footer_y; }
        if (y_pos == 6) { y_pos_f = 20; }
        if (y_pos == 7) { y_pos_f = UI_layout.button_pause_footer_y - 35; }
        if (y_pos == 8) { y_pos_f = -210; }
        // Negated, so this row sits the same distance above the centre, less 40, that code 4's
        // footer value names.
        if (y_pos == 9) { y_pos_f = -(UI_layout.button_largeback_footer_y - 40); }
        if (y_pos == 10) { y_pos_f = -110; }
        if (y_pos == 11) { y_pos_f = -40; }
        if (y_pos == 12) { y_pos_f = -200; }

        // Pairs of buttons that stretch across half the parent each. For x_pos 1 the anchors run
        // from the left edge to the centre, and the offsets give a span from 50 right of the left
        // edge to 20 left of the centre. x_pos 2 mirrors this, from 20 right of the centre to 50
        // short of the right edge.
        if (type_width == 1) //designed for x_pos = 1, x_pos = 2
        {
            if (x_pos == 1)
            {
                // Anchors and pivot are set before the offsets because offsetMin and offsetMax are
                // measured from the anchor corners. Changing the anchors afterwards would move the
                // button.
                destroy_button.GetComponent<RectTransform>().anchorMin = new Vector2(0, 0.5f);
                destroy_button.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
                destroy_button.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
                destroy_button.GetComponent<RectTransform>().offsetMin = new Vector2(destroy_button_width_position, (y_pos_f - (destroy_button_height / 2)));
                destroy_button.GetComponent<RectTransform>().offsetMax = new Vector2(-(destroy_button_width_position_3half / 2), (y_pos_f + (destroy_button_height / 2)));
            }

            if (x_pos == 2)
            {
                destroy_button.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
                destroy_button.GetComponent<RectTransform>().anchorMax = new Vector2(1, 0.5f);
                destroy_button.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
                destroy_button.GetComponent<RectTransform>().offsetMin = new Vector2((destroy_button_width_position_3half / 2), (y_pos_f - (destroy_button_height / 2)));
                destroy_button.GetComponent<RectTransform>().offsetMax = new Vector2(-destroy_button_width_position, (y_pos_f + (destroy_button_height / 2)));
            }
        }
        // Zero-size centre anchor with offsets of ±38, which gives a 76 by 76 square centred on
        // the row.
        if (type_width == 2 && x_pos == 3)
        {
            destroy_button.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
            destroy_button.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
            destroy_button.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
            destroy_button.GetComponent<RectTransform>().offsetMin = new Vector2(-38, (y_pos_f - (destroy_button_height / 2)));
            destroy_button.GetComponent<RectTransform>().offsetMax = new Vector2(38, (y_pos_f + (destroy_button_height / 2)));
        }
        // Same centre anchor, but 440 wide.
        if (type_width == 3 && x_pos == 3)
        {
            destroy_button.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
            destroy_button.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
            destroy_button.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
            destroy_button.GetComponent<RectTransform>().offsetMin = new Vector2(-220, (y_pos_f - (destroy_button_height / 2)));
            destroy_button.GetComponent<RectTransform>().offsetMax = new Vector2(220, (y_pos_f + (destroy_button_height / 2)));
        }
        // Square buttons pinned to a side edge or to the centre. Other x_pos values leave the
        // prefab layout in place.
        if (type_width == 4)
        {
            if (x_pos == 1)
            {
                destroy_button.GetComponent<RectTransform>().anchorMin = new Vector2(0, 0.5f);
                destroy_button.GetComponent<RectTransform>().anchorMax = new Vector2(0, 0.5f);
                destroy_button.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
                // Example: the left edge of the button sits at 75 and its right edge at 75 + 76 =
                // 151, both measured from the parent's left edge.
                destroy_button.GetComponent<RectTransform>().offsetMin = new Vector2(destroy_button_width_position_2half, (y_pos_f - (destroy_button_height / 2)));
                destroy_button.GetComponent<RectTransform>().offsetMax = new Vector2((destroy_button_width_position_2half + destroy_button_width_position_rootthreehalf), (y_pos_f + (destroy_button_height / 2)));
            }
            if (x_pos == 2)
            {
                destroy_button.GetComponent<RectTransform>().anchorMin = new Vector2(1f, 0.5f);
                destroy_button.GetComponent<RectTransform>().anchorMax = new Vector2(1f, 0.5f);
                destroy_button.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
                // Mirror of x_pos 1. The button spans from −151 to −75, measured from the parent's
                // right edge.
                destroy_button.GetComponent<RectTransform>().offsetMin = new Vector2(-(destroy_button_width_position_2half + destroy_button_width_position_rootthreehalf), (y_pos_f - (destroy_button_height / 2)));
                destroy_button.GetComponent<RectTransform>().offsetMax = new Vector2(-destroy_button_width_position_2half, (y_pos_f + (destroy_button_height / 2)));
            }
            if (x_pos == 3)
            {
                destroy_button.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
                destroy_button.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
                destroy_button.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
                // Unary minus binds before the division, so this is −76 / 2 = −38. The button
                // spans −38 to 38 around the centre.
                destroy_button.GetComponent<RectTransform>().offsetMin = new Vector2(-destroy_button_width_position_rootthreehalf / 2, (y_pos_f - (destroy_button_height / 2)));
                destroy_button.GetComponent<RectTransform>().offsetMax = new Vector2(destroy_button_width_position_rootthreehalf / 2, (y_pos_f + (destroy_button_height / 2)));
            }
            // A 150-wide button that runs from 225 to 75 units in from the right edge.
            if (x_pos == 4)
            {
                destroy_button.GetComponent<RectTransform>().anchorMin = new Vector2(1f, 0.5f);
                destroy_button.GetComponent<RectTransform>().anchorMax = new Vector2(1f, 0.5f);
                destroy_button.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
                destroy_button.GetComponent<RectTransform>().offsetMin = new Vector2(-225, (y_pos_f - (destroy_button_height / 2)));
                destroy_button.GetComponent<RectTransform>().offsetMax = new Vector2(-(destroy_button_width_position_2half), (y_pos_f + (destroy_button_height / 2)));
            }
        }
        // For x_pos 1 and 2 this gives the same half-width geometry as type_width 1. It adds a
        // 160-wide centred button for x_pos 3.
        if (type_width == 5)
        {
            if (x_pos == 1)
            {
                destroy_button.GetComponent<RectTransform>().anchorMin = new Vector2(0f, 0.5f);
                destroy_button.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
                destroy_button.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
                destroy_button.GetComponent<RectTransform>().offsetMin = new Vector2(destroy_button_width_position, (y_pos_f - (destroy_button_height / 2)));
                destroy_button.GetComponent<RectTransform>().offsetMax = new Vector2(-(destroy_button_width_position_3half / 2), (y_pos_f + (destroy_button_height / 2)));
            }
            if (x_pos == 2)
            {
                destroy_button.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
                destroy_button.GetComponent<RectTransform>().anchorMax = new Vector2(1f, 0.5f);
                destroy_button.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
                destroy_button.GetComponent<RectTransform>().offsetMin = new Vector2((destroy_button_width_position_3half / 2), (y_pos_f - (destroy_button_height / 2)));
                destroy_button.GetComponent<RectTransform>().offsetMax = new Vector2(-destroy_button_width_position, (y_pos_f + (destroy_button_height / 2)));
            }
            if (x_pos == 3)
            {
                destroy_button.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
                destroy_button.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
                destroy_button.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
                destroy_button.GetComponent<RectTransform>().offsetMin = new Vector2(-80, (y_pos_f - (destroy_button_height / 2)));
                destroy_button.GetComponent<RectTransform>().offsetMax = new Vector2(80, (y_pos_f + (destroy_button_height / 2)));
            }
        }
        // For x_pos 1 and 2 this gives the same edge-pinned squares as type_width 4. x_pos 3 gives
        // the same 76-wide centred square as type_width 2.
        if (type_width == 6)
        {
            if (x_pos == 1)
            {
                destroy_button.GetComponent<RectTransform>().anchorMin = new Vector2(0f, 0.5f);
                destroy_button.GetComponent<RectTransform>().anchorMax = new Vector2(0f, 0.5f);
                destroy_button.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
                destroy_button.GetComponent<RectTransform>().offsetMin = new Vector2(destroy_button_width_position_2half, (y_pos_f - (destroy_button_height / 2)));
                destroy_button.GetComponent<RectTransform>().offsetMax = new Vector2((destroy_button_width_position_2half + destroy_button_width_position_rootthreehalf), (y_pos_f + (destroy_button_height / 2)));
            }
            if (x_pos == 2)
            {
                destroy_button.GetComponent<RectTransform>().anchorMin = new Vector2(1f, 0.5f);
                destroy_button.GetComponent<RectTransform>().anchorMax = new Vector2(1f, 0.5f);
                destroy_button.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
                destroy_button.GetComponent<RectTransform>().offsetMin = new Vector2(-(destroy_button_width_position_2half + destroy_button_width_position_rootthreehalf), (y_pos_f - (destroy_button_height / 2)));
                destroy_button.GetComponent<RectTransform>().offsetMax = new Vector2(-destroy_button_width_position_2half, (y_pos_f + (destroy_button_height / 2)));
            }
            if (x_pos == 3)
            {
                destroy_button.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
                destroy_button.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
                destroy_button.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
                destroy_button.GetComponent<RectTransform>().offsetMin = new Vector2(-38, (y_pos_f - (destroy_button_height / 2)));
                destroy_button.GetComponent<RectTransform>().offsetMax = new Vector2(38, (y_pos_f + (destroy_button_height / 2)));
            }
        }
        // A 76-wide square whose left edge sits 60 units in from the parent's left edge.
        if (type_width == 7 && x_pos == 1)
        {
            destroy_button.GetComponent<RectTransform>().anchorMin = new Vector2(0f, 0.5f);
            destroy_button.GetComponent<RectTransform>().anchorMax = new Vector2(0f, 0.5f);
            destroy_button.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
            destroy_button.GetComponent<RectTransform>().offsetMin = new Vector2(60, (y_pos_f - (destroy_button_height / 2)));
            destroy_button.GetComponent<RectTransform>().offsetMax = new Vector2(136, (y_pos_f + (destroy_button_height / 2)));
        }
        // A 400-wide centred button.
        if (type_width == 8 && x_pos == 3)
        {
            destroy_button.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
            destroy_button.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
            destroy_button.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
            destroy_button.GetComponent<RectTransform>().offsetMin = new Vector2(-200, (y_pos_f - (destroy_button_height / 2)));
            destroy_button.GetComponent<RectTransform>().offsetMax = new Vector2(200, (y_pos_f + (destroy_button_height / 2)));
        }
        //type_content 1: close (X) buttons
        if (type_content == 1) //close icon button
        {
            // Each icon or label is cloned at the origin and then parented with false, so it ends
            // up centred in the button.
            Image close_icon_image = Instantiate(button_image, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
            close_icon_image.transform.SetParent(destroy_button.transform, false);
            close_icon_image.GetComponent<Image>().sprite = image_close;
            close_icon_image.GetComponent<Image>().color = Colours.background;
            close_icon_image.transform.localScale = new Vector3(1, 1, 1);
            // 70 by 70 fits inside the 76-unit button height.
            close_icon_image.GetComponent<RectTransform>().sizeDelta = new Vector2(70, 70);
        }   
        
        //coins or likes icon with the cost
        if (type_content == 2)
        {
            // The two checks on likes_are_this_currency are opposite, so exactly one of the two
            // badges is built.
            if (!POP_UP_generic.likes_are_this_currency)
            {
                // Because the clone is parented with false, this (10, 0, 0) becomes a local offset
                // of 10 units to the right of the button's centre.
                GameObject coins = Instantiate(COINS, new Vector3(10, 0, 0), Quaternion.Euler(0, 0, 0));
                coins.transform.SetParent(destroy_button.transform, false);

                // The badge shows POP_UP_generic.this_coin_cost, which this method reads but does
                // not set, so the caller has to set it before asking for content code 2.
                coins.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = POP_UP_generic.this_coin_cost.ToString();
                coins.transform.GetChild(0).GetComponent<TextMeshProUGUI>().fontSize = UI_layout.coins_canvas_font_size;
                coins.transform.GetChild(0).GetComponent<TextMeshProUGUI>().characterSpacing = UI_layout.main_font_kerning;
                coins.transform.GetChild(0).GetComponent<TextMeshProUGUI>().color = Colours.background;
                // This tints the badge icon, found as the first child of the text object, to the
                // same background colour as the cost text.
                coins.transform.GetChild(0).GetChild(0).GetComponent<Image>().color = Colours.background;
                coins.transform.localScale = new Vector3(1, 1, 1);
            }
            if (POP_UP_generic.likes_are_this_currency)
            {
                GameObject likes = Instantiate(LIKES, new Vector3(10, 0, 0), Quaternion.Euler(0, 0, 0));
                likes.transform.SetParent(destroy_button.transform, false);

                // Same cost text and styling as the coin badge, applied to the likes template
                // instead.
                likes.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = POP_UP_generic.this_coin_cost.ToString();
                likes.transform.GetChild(0).GetComponent<TextMeshProUGUI>().fontSize = UI_layout.coins_canvas_font_size;
                likes.transform.GetChild(0).GetComponent<TextMeshProUGUI>().characterSpacing = UI_layout.main_font_kerning;
                likes.GetComponent<LIKES_generic_setup>().set_up(1);
                likes.transform.GetChild(0).GetComponent<TextMeshProUGUI>().color = Colours.background;
                likes.transform.GetChild(0).GetChild(0).GetComponent<Image>().color = Colours.background;
                likes.transform.localScale = new Vector3(1, 1, 1);
            }
        }

        //confirm text
        if (type_content == 3)
        {
            // Each plain text label follows the same steps: parent it, use the medium canvas font
            // size and the shared kerning, colour it with Colours.background, then set its string.
            TextMeshProUGUI destroy_text = Instantiate(generic_text, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
            destroy_text.transform.SetParent(destroy_button.transform, false);

            destroy_text.fontSize = UI_layout.fontsize_medium_canvas;
            destroy_text.characterSpacing = UI_layout.main_font_kerning;
            destroy_text.color = Colours.background;
            destroy_text.text = Text_Data.QUESTION_confirm;
        }

        //NO text
        if (type_content == 4)
        {
            TextMeshProUGUI destroy_text = Instantiate(generic_text, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
            destroy_text.transform.SetParent(destroy_button.transform, false);

            destroy_text.fontSize = UI_layout.fontsize_medium_canvas;
            destroy_text.characterSpacing = UI_layout.main_font_kerning;
            destroy_text.color = Colours.background;
            destroy_text.text = Text_Data.QUESTION_NO;
        }

        //YES text
        if (type_content == 5)
        {
            TextMeshProUGUI destroy_text = Instantiate(generic_text, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
            destroy_text.transform.SetParent(destroy_button.transform, false);

            destroy_text.fontSize = UI_layout.fontsize_medium_canvas;
            destroy_text.characterSpacing = UI_layout.main_font_kerning;
            destroy_text.color = Colours.background;
            destroy_text.text = Text_Data.QUESTION_YES;
        }

        // share image icons
        if (type_content == 6)
        {
            Image image_share = Instantiate(button_image, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
            image_share.transform.SetParent(destroy_button.transform, false);

            image_share.GetComponent<Image>().color = Colours.background;
            image_share.transform.localScale = new Vector3(1, 1, 1);
            image_share.GetComponent<RectTransform>().sizeDelta = new Vector2(70, 70);
            // The sprite is assigned after the size and colour, and this icon uses the same 70 by
            // 70 box as the close icon.
            image_share.GetComponent<Image>().sprite = image_share_android;
        }

        // no_internet_refresh text
        if (type_content == 7)
        {
            TextMeshProUGUI destroy_text = Instantiate(generic_text, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
            destroy_text.transform.SetParent(destroy_button.transform, false);

            destroy_text.fontSize = UI_layout.fontsize_medium_canvas;
            destroy_text.characterSpacing = UI_layout.main_font_kerning;
            destroy_text.color = Colours.background;
            destroy_text.text = Text_Data.POPUPS_no_internet_refresh;
        }

        // upload text
        if (type_content == 8)
        {
            TextMeshProUGUI destroy_text = Instantiate(generic_text, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
            destroy_text.transform.SetParent(destroy_button.transform, false);

            destroy_text.fontSize = UI_layout.fontsize_medium_canvas;
            destroy_text.characterSpacing = UI_layout.main_font_kerning;
            destroy_text.color = Colours.background;
            destroy_text.text = Text_Data.POPUPS_upload;

            // A fixed 130 by 70 box with auto sizing capped at the medium size, so a longer
            // translated string shrinks to fit instead of spilling past the button.
            destroy_text.GetComponent<RectTransform>().sizeDelta = new Vector2(130, 70);
            destroy_text.enableAutoSizing = true;
            destroy_text.fontSizeMax = UI_layout.fontsize_medium_canvas;
        }

        //retry icon
        if (type_content == 9)
        {
            Image image_retry_ = Instantiate(button_image, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
            image_retry_.transform.SetParent(destroy_button.transform, false);

            image_retry_.GetComponent<Image>().sprite = image_retry;
            image_retry_.GetComponent<Image>().color = Colours.background;
            image_retry_.transform.localScale = new Vector3(1, 1, 1);
            image_retry_.GetComponent<RectTransform>().sizeDelta = new Vector2(70, 70);

        }

        //resume image icon
        if (type_content == 10)
        {
            // Stored in butt_image, unlike the other plain icons, so that the colour step can
            // reach it.
            butt_image = Instantiate(button_image, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
            butt_image.transform.SetParent(destroy_button.transform, false);

            butt_image.GetComponent<Image>().sprite = image_resume;
            butt_image.GetComponent<Image>().color = Colours.background;
            butt_image.transform.localScale = new Vector3(1, 1, 1);
            butt_image.GetComponent<RectTransform>().sizeDelta = new Vector2(70, 70);

            // This check is always true inside this branch, so the resume icon always ends at 80%
            // scale.
            if (type_content == 10) { butt_image.transform.localScale = new Vector3(0.8f, 0.8f, 1); }
        }

        //watch ad text
        if (type_content == 11)
        {
            TextMeshProUGUI destroy_text = Instantiate(generic_text, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
            destroy_text.transform.SetParent(destroy_button.transform, false);
            destroy_text.fontSize = UI_layout.fontsize_medium_canvas;
            destroy_text.characterSpacing = UI_layout.main_font_kerning;
            destroy_text.color = Colours.background;

            // While the session still has ads left, the label shows the watch-ad text. Otherwise
            // its text is not set here.
            if (SaveDataManager.ADS_remaining_this_sesion > 0) destroy_text.text = Text_Data.SHOP_watch_ad;
            else
            {
                // When no ads remain, a skip_ad_countdown_timer is added to the button and given
                // the label, leaving that component to fill the label's text.
                destroy_button.AddComponent<skip_ad_countdown_timer>();
                destroy_button.GetComponent<skip_ad_countdown_timer>().this_text = destroy_text;
            }
        }
        
        //watch ad text
        if (type_content == 12)
        {
            // Unlike code 11, this label always shows the watch-ad text, whatever the number of
            // ads left.
            TextMeshProUGUI destroy_text = Instantiate(generic_text, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
            destroy_text.transform.SetParent(destroy_button.transform, false);
            destroy_text.fontSize = UI_layout.fontsize_medium_canvas;
            destroy_text.characterSpacing = UI_layout.main_font_kerning;
            destroy_text.color = Colours.background;
            destroy_text.text = Text_Data.SHOP_watch_ad;
        }

        //solution locked text
        if (type_content == 13)
        {
            // Padlock placed 56 units left of the button's centre at 35 by 35. No colour is set
            // here, so it keeps the template colour unless type_colour 7 tints it.
            butt_image = Instantiate(button_image, new Vector3(-56, 0, 0), Quaternion.Euler(0, 0, 0));
            butt_image.transform.SetParent(destroy_button.transform, false);
            butt_image.GetComponent<Image>().sprite = image_padlock;
            butt_image.transform.localScale = new Vector3(1, 1, 1);
            butt_image.GetComponent<RectTransform>().sizeDelta = new Vector2(35, 35);

            // Label placed 10 units right of the centre, with the same auto-sized 130 by 70 box as
            // the upload label. It gets no colour here, so colour code 7 is what tints it.
            solution = Instantiate(generic_text, new Vector3(10, 0, 0), Quaternion.Euler(0, 0, 0));
            solution.transform.SetParent(destroy_button.transform, false);
            solution.fontSize = UI_layout.fontsize_medium_canvas;
            solution.characterSpacing = UI_layout.main_font_kerning;
            solution.text = Text_Data.PLAY_solution;
            solution.GetComponent<RectTransform>().sizeDelta = new Vector2(130, 70);
            solution.enableAutoSizing = true;
            solution.fontSizeMax = UI_layout.fontsize_medium_canvas;
        }

        //solution unlocked text (default)
        if (type_content == 14)
        {
            // Same layout as code 13, but with the resume sprite at 40 by 40. With colour code 7
            // this icon is forced to white afterwards.
            butt_image = Instantiate(button_image, new Vector3(-56, 0, 0), Quaternion.Euler(0, 0, 0));
            butt_image.transform.SetParent(destroy_button.transform, false);
            butt_image.GetComponent<Image>().sprite = image_resume;
            butt_image.transform.localScale = new Vector3(1, 1, 1);
            butt_image.GetComponent<RectTransform>().sizeDelta = new Vector2(40, 40);

            solution = Instantiate(generic_text, new Vector3(10, 0, 0), Quaternion.Euler(0, 0, 0));
            solution.transform.SetParent(destroy_button.transform, false);
            solution.fontSize = UI_layout.fontsize_medium_canvas;
            solution.characterSpacing = UI_layout.main_font_kerning;
            solution.text = Text_Data.PLAY_solution;
            solution.GetComponent<RectTransform>().sizeDelta = new Vector2(130, 70);
            solution.enableAutoSizing = true;
            solution.fontSizeMax = UI_layout.fontsize_medium_canvas;
        }

        // lock icon
        if (type_content == 15)
        {
            // A padlock on its own at 40 by 40. It is stored in butt_image, so colour code 7
            // overrides this background colour.
            butt_image = Instantiate(button_image, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
            butt_image.transform.SetParent(destroy_button.transform, false);
            butt_image.GetComponent<Image>().sprite = image_padlock;
            butt_image.GetComponent<Image>().color = Colours.background;
            butt_image.transform.localScale = new Vector3(1, 1, 1);
            butt_image.GetComponent<RectTransform>().sizeDelta = new Vector2(40, 40);
        }

        //OK text
        if (type_content == 16)
        {
            TextMeshProUGUI destroy_text = Instantiate(generic_text, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
            destroy_text.transform.SetParent(destroy_button.transform, false);

            destroy_text.fontSize = UI_layout.fontsize_medium_canvas;
            destroy_text.characterSpacing = UI_layout.main_font_kerning;
            destroy_text.color = Colours.background;
            destroy_text.text = Text_Data.QUESTION_ok;
        }

        //privacy text
        if (type_content == 17)
        {
            TextMeshProUGUI destroy_text = Instantiate(generic_text, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
            destroy_text.transform.SetParent(destroy_button.transform, false);

            destroy_text.fontSize = UI_layout.fontsize_medium_canvas;
            destroy_text.characterSpacing = UI_layout.main_font_kerning;
            // Unlike the other labels, this text takes the UI_watch_ad colour instead of the
            // background colour.
            destroy_text.color = Colours.UI_watch_ad;
            destroy_text.text = Text_Data.SETUP_privacy;
        }

        if (type_content == 18)
        {
            Image image_report_ = Instantiate(button_image, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
            image_report_.transform.SetParent(destroy_button.transform, false);

            image_report_.GetComponent<Image>().sprite = image_report;
            // Icon coloured Colours.default_button rather than the background colour used by the
            // other icons.
            image_report_.GetComponent<Image>().color = Colours.default_button;
            image_report_.transform.localScale = new Vector3(1, 1, 1);
            image_report_.GetComponent<RectTransform>().sizeDelta = new Vector2(70, 70);
        }

        //SHOP title text
        if (type_content == 19)
        {
            TextMeshProUGUI destroy_text = Instantiate(generic_text, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
            destroy_text.transform.SetParent(destroy_button.transform, false);

            // Uses the larger medium_large font size and entry 1 of the MENU_shop_title_ array, so
            // that array needs at least two entries.
            destroy_text.fontSize = UI_layout.fontsize_medium_large_canvas;
            destroy_text.characterSpacing = UI_layout.main_font_kerning;
            destroy_text.color = Colours.background;
            destroy_text.text = Text_Data.MENU_shop_title_[1];
        }

        // colours
        if (type_colour == 1)
        {
            // Codes 1 to 6, 8 and 9 each set one fixed Colour on the button's Image. Unlisted
            // codes, including 0, keep the prefab's colour.
            destroy_button.GetComponent<Image>().color = Colours.white;
        }
        if (type_colour == 2)
        {
            destroy_button.GetComponent<Image>().color = Colours.coin_colour;
        }
        if (type_colour == 3)
        {
            destroy_button.GetComponent<Image>().color = Colours.menu_green;
        }
        if (type_colour == 4)
        {
            destroy_button.GetComponent<Image>().color = Colours.UI_explore;
        }
        if (type_colour == 5)
        {
            destroy_button.GetComponent<Image>().color = Colours.UI_watch_ad;
        }
        if (type_colour == 6)
        {
            destroy_button.GetComponent<Image>().color = Colours.default_button;
        }
        // Colour code 7 also tints the solution label and butt_image, when this call's content
        // code set them. If the game mode is neither PLAY nor ONLINE, only the white override
        // below can apply.
        if (type_colour == 7)
        {
            if (GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE)
            {
                // The colour is indexed by the saved currentWorldIndex. For example, world index 2
                // paints the button, and any solution label and icon built in this call, with
                // PLAY_menu_colour_[2]. The index must lie within that array.
                destroy_button.GetComponent<Image>().color = Colours.PLAY_menu_colour_[ResourcesSingleton<SaveDataManager>.Instance.currentWorldIndex];
                if (solution != null) solution.color = Colours.PLAY_menu_colour_[ResourcesSingleton<SaveDataManager>.Instance.currentWorldIndex];
                if (butt_image != null) butt_image.color = Colours.PLAY_menu_colour_[ResourcesSingleton<SaveDataManager>.Instance.currentWorldIndex];
            }
            if (GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
            {
                // In ONLINE mode the button, label and icon all get the fixed UI_explore colour
                // instead of a per-world colour.
                destroy_button.GetComponent<Image>().color = Colours.UI_explore;
                if (solution != null) solution.color = Colours.UI_explore;
                if (butt_image != null) butt_image.color = Colours.UI_explore;
            }
            // This runs after either mode tint. Codes 10 and 14 always fill butt_image, so it is
            // never null here, and the resume icon ends white on the tinted button.
            if (type_content == 10 || type_content == 14)
            {
                butt_image.color = Colours.white;
            }
        }
        if (type_colour == 8)
        {
            destroy_button.GetComponent<Image>().color = Colours.UI_store;
        }
        if (type_colour == 9) //CREATE
        {
            destroy_button.GetComponent<Image>().color = Colours.UI_create;
        }

        // No click listener is attached in this method, so the caller must wire up the button's
        // behaviour and later destroy the returned object.
        return destroy_button;
    }

}
