/*
 * Spawns the coin counter prefab under the given canvas at Start, styles its text from UI_layout
 * and shows the saved currency total. The text is rewritten from SaveDataManager whenever a
 * CoinsUpdatedEvent arrives or refresh_coins is called, and the listener is removed when this
 * object is destroyed.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class CoinCollectedUI : SceneSingleton<CoinCollectedUI>
{
    // bring in the setup
    public GameObject COINS;
    public GameObject coin_symbol;
    public TextMeshProUGUI coin_text;
    public Image this_coin_image;
    public GameObject parent_canvas;

    // Start is called before the first frame update
    void Start()
    {
        // SetParent with worldPositionStays false keeps (40, 0, 0) as the position relative to the
        // canvas.
        coin_symbol = Instantiate(COINS, new Vector3(40f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f));
        coin_symbol.transform.SetParent(parent_canvas.transform, false);
        coin_text = coin_symbol.GetComponentInChildren<TextMeshProUGUI>();
        coin_symbol.GetComponentInChildren<COIN_generic_setup>().set_up(1);

        // Handlers read the total from SaveDataManager rather than the event, so the event only
        // signals that the total changed.
        EventsManager.AddListener<CoinsUpdatedEvent>(CoinsCollected);

        coin_text.characterSpacing = UI_layout.main_font_kerning;
        coin_text.fontSize = UI_layout.coins_canvas_font_size;

        // Read directly here so the counter is correct before any event arrives.
        coin_text.text = ResourcesSingleton<SaveDataManager>.Instance.GetCurrencyCollected().ToString();
    }

    void OnDestroy()
    {
        EventsManager.RemoveListener<CoinsUpdatedEvent>(CoinsCollected);
    }

    void CoinsCollected(CoinsUpdatedEvent evt)
    {
        coin_text.text = ResourcesSingleton<SaveDataManager>.Instance.GetCurrencyCollected().ToString();
    }

    void OnCoinsUpdated(CoinsUpdatedEvent evt)
    {
        coin_text.text = ResourcesSingleton<SaveDataManager>.Instance.GetCurrencyCollected().ToString();
    }

    public void refresh_coins()
    {
        coin_text.text = ResourcesSingleton<SaveDataManager>.Instance.GetCurrencyCollected().ToString();

    }
}
