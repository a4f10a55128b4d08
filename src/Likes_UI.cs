using UnityEngine;
using TMPro;

/// <summary>
/// Shows the likes gained since the last conversion to coins (SaveDataManager.STATS_new_likes).
/// </summary>
public class Likes_UI : SceneSingleton<Likes_UI>
{
    public GameObject LIKES;
    public GameObject parent_canvas;
    public TextMeshProUGUI likes_text;

    void Start()
    {
        GameObject like_symbol = Instantiate(LIKES, new Vector3(40f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f));
        like_symbol.transform.SetParent(parent_canvas.transform, false);
        likes_text = like_symbol.GetComponentInChildren<TextMeshProUGUI>();
        like_symbol.GetComponentInChildren<LIKES_generic_setup>().set_up(1);

        likes_text.characterSpacing = UI_layout.main_font_kerning;
        likes_text.fontSize = UI_layout.coins_canvas_font_size;

        refresh_new_likes();
    }

    public void refresh_new_likes()
    {
        // A refresh before Start has nothing to write to; Start shows the current count.
        if (likes_text != null)
        {
            likes_text.text = SaveDataManager.STATS_new_likes.ToString();
        }
    }
}
