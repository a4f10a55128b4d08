/*
 * Fades the coin and likes displays. The show and hide methods only set flags. Update moves each
 * CanvasGroup alpha 0.15 per frame toward the flagged state, reactivating a container as it fades
 * in and deactivating it once its alpha reaches 0. Both displays start at alpha 0 with coins
 * hidden.
 */
using UnityEngine;

public class currency_alpha : SceneSingleton<currency_alpha> {
    [SerializeField]public GameObject coin_container;
    [SerializeField]public GameObject likes_container;
    CanvasGroup coins_canvas_group;
    CanvasGroup likes_canvas_group;
    bool show_coins;
    bool show_likes;
    /// <summary>
    /// A per-frame step, so fading in from 0 takes 7 frames (7 × 0.15 = 1.05) and lasts longer at
    /// lower frame rates.
    /// </summary>
    float change_rate = 0.15f;

    public currency_alpha(){
    }

    void Start(){
        // Each container needs a CanvasGroup, or these lookups return null and Update throws.
        coins_canvas_group = coin_container.GetComponent<CanvasGroup>();
        likes_canvas_group = likes_container.GetComponent<CanvasGroup>();
        coins_canvas_group.alpha = 0f;
        likes_canvas_group.alpha = 0f;
        hide_currency_coins();
    }
    void Update(){
        if(show_coins == true){
            // Activating before raising alpha lets a container that was deactivated by the check
            // below come back.
            coin_container.SetActive(true);
            coins_canvas_group.alpha = coins_canvas_group.alpha + change_rate;
        } else {
            coins_canvas_group.alpha = coins_canvas_group.alpha - change_rate;
        }
        if(show_likes == true){
            likes_container.SetActive(true);
            likes_canvas_group.alpha = likes_canvas_group.alpha + change_rate;
        } else {
            likes_canvas_group.alpha = likes_canvas_group.alpha - change_rate;
        }
        if(coins_canvas_group.alpha <= 0f){
            coin_container.SetActive(false);
        }
        if(likes_canvas_group.alpha <= 0f){
            likes_container.SetActive(false);
        }
    }

    public void show_currency_coins(){
        show_coins = true;
    }

    public void hide_currency_coins(){
        show_coins = false;
    }

    public void show_currency_likes(){
        show_likes = true;
    }

    public void hide_currency_likes(){
        show_likes = false;
    }
}
