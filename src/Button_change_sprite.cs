/*
 * Labels a menu button: setup writes the given text into the first UI Text on the object or its
 * children and caches its Image, which Start also caches.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Button_change_sprite : Create_Main_Menu
{
    Image current_image;
    GameObject thisButton;

    public Sprite world_menu_image_unlocked;
    public Sprite world_menu_image_locked;

    public Sprite explore_menu_image;

    public Sprite store_menu_image;

    public int test10;

void Start () {
        current_image = this.GetComponent<UnityEngine.UI.Image>();
    }

    public void setup(int butt_type, int image_type, string text)
    {
        Text button_text = this.GetComponentInChildren<UnityEngine.UI.Text>();
        button_text.text = text;
        current_image = this.GetComponent<Image>();
    }
	void Update () {

        
    }
}
