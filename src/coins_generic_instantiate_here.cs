/*
 * When the object wakes, it clones the COINS prefab under parent_canvas, 10 units right in local
 * space. It applies the shared kerning and coins font size to the first TextMeshProUGUI found in
 * the clone or its children.
 */
using UnityEngine;

public class coins_generic_instantiate_here : MonoBehaviour
{

    public GameObject COINS;
    GameObject coin_symbol;
    TMPro.TextMeshProUGUI coin_text;

    public GameObject parent_canvas;

    void Awake()
    {
        coin_symbol = Instantiate(COINS, new Vector3(10f, 0f, 0f), Quaternion.Euler(0.0f, 0.0f, 0.0f));
        coin_symbol.transform.SetParent(parent_canvas.transform, false);
        coin_text = coin_symbol.GetComponentInChildren<TMPro.TextMeshProUGUI>();
        coin_text.characterSpacing = UI_layout.main_font_kerning;
        coin_text.fontSize = UI_layout.coins_canvas_font_size;
    }

}
