/*
 * Once at Start, applies one palette colour, chosen by this_colour_index, to each assigned target:
 * an Image, a TextMeshPro or legacy Text component, a camera background or a SpriteRenderer.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Set_Object_Colour : MonoBehaviour
{

  public GameObject this_object_image;
  public GameObject this_object_text;
  public Camera this_object_camera;

  public GameObject this_object_sprite;

  public int this_colour_index;

  /// <summary>
  /// Start fills only indexes 1–12; the other slots keep the default all-zero Color32, and an index
  /// of 20 or more throws.
  /// </summary>
  Color32[] these_colours_ = new Color32[20];


  // Use this for initialization
  void Start()
  {
    these_colours_[1] = Colours.background;
    these_colours_[2] = Colours.background_light;
    these_colours_[3] = Colours.default_button;
    // Read from the first block material at Start, so it takes that material's colour at that
    // moment.
    these_colours_[4] = Colours.Instance.blockMaterials[0].color;
    these_colours_[5] = Colours.default_button_light;
    these_colours_[6] = Colours.UI_watch_ad;

    these_colours_[7] = Colours.coin_colour;

    these_colours_[8] = Colours.UI_uploaded;

    these_colours_[9] = Colours.white;

    these_colours_[10] = Colours.background_light_50;

    these_colours_[11] = Colours.menu_green;

    these_colours_[12] = Colours.background_dark;

    if (this_object_image != null)
    {
      this_object_image.GetComponent<Image>().color = these_colours_[this_colour_index];
    }

    if (this_object_text != null)
    {

      // Both text types are checked; the TextMeshPro path also applies UI_layout.main_font_kerning
      // as character spacing.
      if (this_object_text.GetComponent<TextMeshProUGUI>() != null)
      {
        this_object_text.GetComponent<TextMeshProUGUI>().color = these_colours_[this_colour_index];
        this_object_text.GetComponent<TextMeshProUGUI>().characterSpacing = UI_layout.main_font_kerning;
      }

      if (this_object_text.GetComponent<Text>() != null)
      {
        this_object_text.GetComponent<Text>().color = these_colours_[this_colour_index];
      }

    }

    if (this_object_camera != null)
    {
      this_object_camera.backgroundColor = these_colours_[this_colour_index];
    }

    if (this_object_sprite != null)
    {
      this_object_sprite.GetComponent<SpriteRenderer>().color = these_colours_[this_colour_index];
    }
  }
}
