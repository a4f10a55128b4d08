/*
 * Builds and shows a confirmation pop-up for an unlock or purchase, chosen by purchase_type with
 * index_of_purchase_button picking the item, then reports the query to analytics. The method first
 * writes shared fields (this_coin_cost, likes_are_this_currency, pop_up_type, congrats_x,
 * congrats_y) and calls open_pop_up. It then creates a fade layer under parentCanvas and a
 * background under that fade. Buttons, preview images and texts are all parented to that
 * background, so it must exist before any of them are made. Button listeners later call
 * check_enough_coins, start a close transition or show a reward ad. The fade, background and
 * button references are class fields that each call overwrites.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public partial class POP_UP_generic : SceneSingleton<POP_UP_generic> {

	/// <summary>
	/// cost_coins is stored in a shared field and also passed on to check_enough_coins.
	/// x_pos_button and y_pos_button are screen-pixel positions that get turned into canvas-centred
	/// offsets below.
	/// </summary>
	public void create_confirm_purchase_popup(int purchase_type, int index_of_purchase_button, int info_1, int cost_coins, int cost_money, float x_pos_button, float y_pos_button){
		// y_start is the base vertical offset for preview images inside the background, and
		// y_pos_like is the base offset for the second text line.
		int y_start = 15;
		this_coin_cost = cost_coins;
		// The flag is reset on every call so a value from an earlier pop-up does not carry over;
		// it becomes true below only for certain type 3 and type 5 indices.
		likes_are_this_currency = false;
		int y_pos_like = -100;
		float width_canvas, height_canvas;
		width_canvas = parentCanvas.GetComponent<RectTransform>().rect.width; height_canvas = parentCanvas.GetComponent<RectTransform>().rect.height;
		float h = Screen.height;
		// br2 scales screen pixels to canvas units by dividing 1136 by the screen height; for
		// example, a height of 2272 gives br2 = 0.5.
		float br2 = 1136f / h;

		// Only types 3 and 8 change pop_up_type, to 6 and 8; types 1, 5 and every other type leave
		// it at 0.
		pop_up_type = 0;
		if (purchase_type == 1) {
			pop_up_type = 0;
		}
		if (purchase_type == 5) {
			pop_up_type = 0;
		}
		if (purchase_type == 3) {
			pop_up_type = 6;
		}
		if (purchase_type == 8) {
			pop_up_type = 8;
		}

		// This converts the button position to an offset from the screen centre, then scales it by
		// br2. Screen.width / 2 is integer division. With a width of 750, a height of 1334 and x =
		// 575, this gives (575 - 375) * 0.8516 ≈ 170.3.
		congrats_x = (x_pos_button - Screen.width / 2) * br2;
		congrats_y = (y_pos_button - Screen.height / 2) * br2;

		// On main menu 6, both currency counters are shown here and hidden again by the close and
		// confirm handlers under the same menu check.
		if (Rotate_main_menus.current_main_menu_index == 6) {
			currency_alpha.Instance.show_currency_coins();
			currency_alpha.Instance.show_currency_likes();
		}

		// Type 10 shows only the coin counter, and its handlers hide only coins.
		if (purchase_type == 10) {
			currency_alpha.Instance.show_currency_coins();
		}

		open_pop_up();

		// The fade is the root of the pop-up. Passing false to SetParent keeps local coordinates,
		// so the zero position places it relative to the canvas.
		new_back_fade = Instantiate (pop_up_back_fade, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0)) as GameObject;
		new_back_fade.transform.SetParent (parentCanvas.transform, false);

		// Type 3 uses the colours variant of the background prefab, and every other type uses the
		// plain one. In both cases the background sits at pop_up_start_y inside the fade.
		if (purchase_type != 3) {
			new_background_confirm_purchase = Instantiate (popup_background, new Vector3 (0, pop_up_start_y, 0), Quaternion.Euler (0, 0, 0)) as GameObject;
			new_background_confirm_purchase.transform.SetParent (new_back_fade.transform, false);
		}
		if (purchase_type == 3) {
			new_background_confirm_purchase = Instantiate (popup_background_colours, new Vector3 (0, pop_up_start_y, 0), Quaternion.Euler (0, 0, 0)) as GameObject;
			new_background_confirm_purchase.transform.SetParent (new_back_fade.transform, false);
		}

		// The Scroll_pop_ups component on the background drives the open and close transitions
		// that all of the handlers below trigger.
		Scroll_pop_ups thisBackground = new_background_confirm_purchase.GetComponent<Scroll_pop_ups>() as Scroll_pop_ups;
		thisBackground.set_up_OPEN(first_pop_up_onscreen, false);

		// Adding a Button to the fade turns a tap outside the panel into a close.
		// GetComponentInChildren checks the fade object itself first, so it finds this new Button.
		new_back_fade.AddComponent<Button>();
		new_back_fade.GetComponentInChildren<Button>().onClick.AddListener(()=>
			{
				// The alpha check ignores taps until the background has fully faded in, so a tap
				// during the opening animation does nothing. This path closes with argument 0,
				// while the close button uses 1.
				if (new_background_confirm_purchase.GetComponent<CanvasGroup>().alpha >= 1f){
					thisBackground.start_close_transition(0);
					currency_alpha.Instance.hide_currency_coins();
				}
				return;
			});

		// For these type 3 and type 5 indices the cost is paid in likes. The flag sets the confirm
		// colour and is passed to check_enough_coins.
		if(purchase_type == 3){
			if(index_of_purchase_button == 16 || index_of_purchase_button == 17 || index_of_purchase_button == 23 || index_of_purchase_button == 5){
				likes_are_this_currency = true;
			}
		}
		if(purchase_type == 5){
			if(index_of_purchase_button == 7 || index_of_purchase_button == 8){
				likes_are_this_currency = true;
			}
		}

		// Every type except 10 gets a close button. Its handler runs close transition 1 and hides
		// the counters shown on menu 6.
		if (purchase_type != 10) {
			button_close_unlock = BUTTONS.Instance.make_dynamic_button (1, 1, 1, 1, 2, false, new_background_confirm_purchase);
			button_close_unlock.GetComponentInChildren<Button> ().onClick.AddListener (() => {
				thisBackground.start_close_transition (1);

                if (Rotate_main_menus.current_main_menu_index == 6)
                {
                    currency_alpha.Instance.hide_currency_likes();
                    currency_alpha.Instance.hide_currency_coins();
                }
                return; 
			});
		}

		// Type 10 builds its confirm button with different arguments. Its handler reads
		// likes_are_this_currency as a field when tapped, so it uses whatever value the field
		// holds at that moment.
		if (purchase_type == 10) {
			this_confirm = BUTTONS.Instance.make_dynamic_button (1, 2, 2, 1, 2, false, new_background_confirm_purchase);
			this_confirm.GetComponentInChildren<Button> ().onClick.AddListener (() => {
				check_enough_coins (purchase_type, index_of_purchase_button, cost_coins, likes_are_this_currency);
				currency_alpha.Instance.hide_currency_coins();
			});
		}
		// All types except 9 and 10 share this confirm button. Its colour is the coin colour, or
		// the explore colour when likes are the currency. The handler logs the arguments before
		// checking the balance.
		if (purchase_type != 9 && purchase_type != 10) {
			this_confirm = BUTTONS.Instance.make_dynamic_button (1, 2, 2, 2, 2, false, new_background_confirm_purchase);
			if (likes_are_this_currency == false) {
				this_confirm.GetComponent<Image>().color = Colours.coin_colour;
			} else {
				this_confirm.GetComponent<Image>().color = Colours.UI_explore;
			}
			this_confirm.GetComponentInChildren<Button> ().onClick.AddListener (() => {
				print("pop up check: purchase type= " + purchase_type + " index_of_purchase_button = " + index_of_purchase_button + " cost_coins = " + cost_coins);
				check_enough_coins(purchase_type,index_of_purchase_button,cost_coins, likes_are_this_currency);
                if (Rotate_main_menus.current_main_menu_index == 6)
                {
                    currency_alpha.Instance.hide_currency_likes();
                    currency_alpha.Instance.hide_currency_coins();
                }
			});
		}

		// Type 9 reuses the this_confirm field for a button made with a different style argument.
		if (purchase_type == 9) {
			this_confirm = BUTTONS.Instance.make_dynamic_button(1, 2, 6, 2, 2, false, new_background_confirm_purchase);
		}

		// Type 10 adds a reward-ad button. Index 1 requests ad 2 and index 2 requests ad 3. Any
		// other index only closes the pop-up and hides coins.
		if (purchase_type == 10) {
			button_AD_right = BUTTONS.Instance.make_dynamic_button (1, 12, 5, 2, 2, false, new_background_confirm_purchase);
			button_AD_right.GetComponentInChildren<Button> ().onClick.AddListener (() => {

				thisBackground.start_close_transition (0);
				currency_alpha.Instance.hide_currency_coins();
				if (index_of_purchase_button == 1) {
					adverts.Instance.show_reward_ad (2); // taps solution
				}
				if (index_of_purchase_button == 2) {
					adverts.Instance.show_reward_ad (3); // time solution
				}
			}); // GET free coins
		}

		// Type 1 worlds up to index 5 show two stacked circles. The back circle gets the platform
		// sprite and the world's menu colour, and both are doubled in size. Index 0 matches no
		// branch, so both keep the prefab sprite.
		if (purchase_type == 1 && index_of_purchase_button <= 5) {
			Image circle_back = Instantiate (image_circle, new Vector3 (0, y_start + 80, 0), Quaternion.Euler (0, 0, 0)) as Image;
			circle_back.transform.SetParent (new_background_confirm_purchase.transform, false);
			Image circle = Instantiate (image_circle, new Vector3 (0, y_start + 80, 0), Quaternion.Euler (0, 0, 0)) as Image;
			circle.transform.SetParent (new_background_confirm_purchase.transform, false);
			if (index_of_purchase_button == 1) {
				circle.sprite = image_pallette_speed;
				circle_back.sprite = image_pallette_speed_platform;
			}
			if (index_of_purchase_button == 2) {
				circle.sprite = image_pallette_death;
				circle_back.sprite = image_pallette_death_platform;
			}
			if (index_of_purchase_button == 3) {
				circle.sprite = image_pallette_float;
				circle_back.sprite = image_pallette_float_platform;
			}
			if (index_of_purchase_button == 4) {
				circle.sprite = image_pallette_warp;
				circle_back.sprite = image_pallette_warp_platform;
			}
			if (index_of_purchase_button == 5) {
				circle.sprite = image_pallette_stick;
				circle_back.sprite = image_pallette_stick_platform;
			}

			circle_back.color = Colours.PLAY_menu_colour_[index_of_purchase_button];
			circle.transform.localScale = new Vector3 (2f, 2f, 2f);
			circle_back.transform.localScale = new Vector3 (2f, 2f, 2f);
		}

		// Type 3 previews a background colour set as eight layered circles inside a rotating
		// container. Each circle is tinted from row index_of_purchase_button of
		// GAME_platforms_back_. Columns run 1 to 8, except that stick uses column 8 and coins use
		// column 7.
		if (purchase_type == 3) {
			float entire_background_scale = 2;

			GameObject big_backgrounds = Instantiate (empty_object, new Vector3 (0, y_start, 0), Quaternion.Euler (0, 0, 0)) as GameObject;
			big_backgrounds.transform.SetParent (new_background_confirm_purchase.transform, false);
			big_backgrounds.transform.localScale = new Vector3 (1.2f, 1.2f, 1f);
			big_backgrounds.AddComponent<RotateObject> ();
			// GetChild(0) expects the colours background prefab to have an Image as its first
			// child; that image is tinted with the world button colour.
			new_background_confirm_purchase.transform.GetChild (0).GetComponent<Image> ().color = Colours.WORLD_button_colour_[index_of_purchase_button];

			Image circle = Instantiate (image_circle, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0)) as Image;
			circle.transform.SetParent (big_backgrounds.transform, false);
			circle.sprite = sprite_background_default;
			circle.color = Colours.GAME_platforms_back_[index_of_purchase_button, 1];
			circle.transform.localScale = new Vector3 (entire_background_scale, entire_background_scale, 1f);

			Image circle2 = Instantiate (image_circle, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0)) as Image;
			circle2.transform.SetParent (big_backgrounds.transform, false);
			circle2.sprite = sprite_background_death;
			circle2.color = Colours.GAME_platforms_back_[index_of_purchase_button, 2];
			circle2.transform.localScale = new Vector3 (entire_background_scale, entire_background_scale, 1f);

			Image circle3 = Instantiate (image_circle, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0)) as Image;
			circle3.transform.SetParent (big_backgrounds.transform, false);
			circle3.sprite = sprite_background_jump;
			circle3.color = Colours.GAME_platforms_back_[index_of_purchase_button, 3];
			circle3.transform.localScale = new Vector3 (entire_background_scale, entire_background_scale, 1f);

			Image circle4 = Instantiate (image_circle, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0)) as Image;
			circle4.transform.SetParent (big_backgrounds.transform, false);
			circle4.sprite = sprite_background_speed;
			circle4.color = Colours.GAME_platforms_back_[index_of_purchase_button, 4];
			circle4.transform.localScale = new Vector3 (entire_background_scale, entire_background_scale, 1f);

			Image circle5 = Instantiate (image_circle, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0)) as Image;
			circle5.transform.SetParent (big_backgrounds.transform, false);
			circle5.sprite = sprite_background_float;
			circle5.color = Colours.GAME_platforms_back_[index_of_purchase_button, 5];
			circle5.transform.localScale = new Vector3 (entire_background_scale, entire_background_scale, 1f);

			Image circle6 = Instantiate (image_circle, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0)) as Image;
			circle6.transform.SetParent (big_backgrounds.transform, false);
			circle6.sprite = sprite_background_warp;
			circle6.color = Colours.GAME_platforms_back_[index_of_purchase_button, 6];
			circle6.transform.localScale = new Vector3 (entire_background_scale, entire_background_scale, 1f);

			Image circle7 = Instantiate (image_circle, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0)) as Image;
			circle7.transform.SetParent (big_backgrounds.transform, false);
			circle7.sprite = sprite_background_stick;
			circle7.color = Colours.GAME_platforms_back_[index_of_purchase_button, 8];
			circle7.transform.localScale = new Vector3 (entire_background_scale, entire_background_scale, 1f);

			Image circle8 = Instantiate (image_circle, new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0)) as Image;
			circle8.transform.SetParent (big_backgrounds.transform, false);
			circle8.sprite = sprite_background_coins;
			circle8.color = Colours.GAME_platforms_back_[index_of_purchase_button, 7];
			circle8.transform.localScale = new Vector3 (entire_background_scale, entire_background_scale, 1f);
		}

		// Type 4 shows the music image, tinted with the world button colour at this index.
		if(purchase_type == 4){
			Image circle4 = Instantiate (image_circle_music, new Vector3 (0, y_start, 0), Quaternion.Euler (0, 0, 0)) as Image;
			circle4.transform.SetParent (new_background_confirm_purchase.transform, false);
			circle4.color = Colours.WORLD_button_colour_[index_of_purchase_button];
		}

		// Type 5 maps indices 3 to 8 onto special-platform sprites and tints the back circle from
		// UI_editor_palette_. Indices 1 and 2 keep the prefab sprite.
		if (purchase_type == 5) {
			Image circle_back = Instantiate (image_circle, new Vector3 (0, y_start, 0), Quaternion.Euler (0, 0, 0)) as Image;
			circle_back.transform.SetParent (new_background_confirm_purchase.transform, false);
			Image circle = Instantiate (image_circle, new Vector3 (0, y_start, 0), Quaternion.Euler (0, 0, 0)) as Image;
			circle.transform.SetParent (new_background_confirm_purchase.transform, false);
			if (index_of_purchase_button == 3) {
				circle.sprite = image_pallette_jump;
				circle_back.sprite = image_pallette_jump_platform;
			}
			if (index_of_purchase_button == 4) {
				circle.sprite = image_pallette_speed;
				circle_back.sprite = image_pallette_speed_platform;
			}
			if (index_of_purchase_button == 5) {
				circle.sprite = image_pallette_death;
				circle_back.sprite = image_pallette_death_platform;
			}
			if (index_of_purchase_button == 6) {
				circle.sprite = image_pallette_float;
				circle_back.sprite = image_pallette_float_platform;
			}
			if (index_of_purchase_button == 7) {
				circle.sprite = image_pallette_warp;
				circle_back.sprite = image_pallette_warp_platform;
			}
			if (index_of_purchase_button == 8) {
				circle.sprite = image_pallette_stick;
				circle_back.sprite = image_pallette_stick_platform;
			}

			circle_back.color = Colours.UI_editor_palette_[index_of_purchase_button];
			circle.transform.localScale = new Vector3 (2f, 2f, 2f);
			circle_back.transform.localScale = new Vector3 (2f, 2f, 2f);
		}
		// Type 8 shows the medium canvas sprite for index 1 and the large one for index 2, on a
		// green circle.
		if (purchase_type == 8) {
			Image circle4 = Instantiate (image_circle, new Vector3 (0, y_start + 20, 0), Quaternion.Euler (0, 0, 0)) as Image;
			circle4.transform.SetParent (new_background_confirm_purchase.transform, false);
			circle4.color = Colours.menu_green;
			circle4.transform.localScale = new Vector3 (1.7f, 1.7f, 1.7f);
			if (index_of_purchase_button == 1) {
				circle4.GetComponent<Image> ().sprite = sprite_canvas_medium;
			}
			if (index_of_purchase_button == 2) {
				circle4.GetComponent<Image> ().sprite = sprite_canvas_large;
			}
		}

		// The heading defaults to the unlock text. Type 3 recolours it, type 10 swaps its text,
		// and type 9 replaces its text and size further down.
		TextMeshProUGUI pop_up_title_3 = Instantiate (GenericText, new Vector3 (0, UI_layout.title_medback_y, 0), Quaternion.Euler (0, 0, 0)) as TextMeshProUGUI;
		pop_up_title_3.transform.SetParent (new_background_confirm_purchase.transform, false);
		pop_up_title_3.text = Text_Data.POPUPS_unlock;
		pop_up_title_3.fontSize = UI_layout.fontsize_large_canvas;
		pop_up_title_3.characterSpacing = UI_layout.main_font_kerning;
		pop_up_title_3.color = Colours.white;
		if (purchase_type == 3) {
			pop_up_title_3.color = Colours.GAME_platforms_back_[index_of_purchase_button, 1];
		}
		if (purchase_type == 10) {
			pop_up_title_3.text = Text_Data.SOLUTIONS_stuck;
		}

		// The second text line gets a fixed 400 by 100 box, so longer labels wrap inside it.
		TextMeshProUGUI pop_up_title_2 = Instantiate (GenericText, new Vector3 (0, y_pos_like, 0), Quaternion.Euler (0, 0, 0)) as TextMeshProUGUI;
		pop_up_title_2.transform.SetParent (new_background_confirm_purchase.transform, false);
		pop_up_title_2.characterSpacing = UI_layout.main_font_kerning;
		pop_up_title_2.fontSize = UI_layout.fontsize_medium_canvas;
		pop_up_title_2.color = Colours.white;

		pop_up_title_2.GetComponent<RectTransform> ().sizeDelta = new Vector2 (400, 100);

		// static_string carries the item label into the analytics event. Types 1, 2, 9 and 11
		// never set it, so it stays "empty"; for example, type 11 reports "online world = empty".
		string static_string = "empty";

		// Types 1 and 11 add a third text for the world title. The blocks below run in order, and
		// each later one overwrites fields an earlier one set. The type 11 block comes last, so
		// its subtitle, colour, size and position win for pop_up_title_2.
		if (purchase_type == 1 | purchase_type == 11) {
			pop_up_title_2.text = string.Empty;

			TextMeshProUGUI pop_up_title = Instantiate (GenericText, new Vector3 (0, -60, 0), Quaternion.Euler (0, 0, 0)) as TextMeshProUGUI;
			pop_up_title.transform.SetParent (new_background_confirm_purchase.transform, false);
			pop_up_title.characterSpacing = UI_layout.main_font_kerning;
			if (purchase_type == 1) {
				pop_up_title.text = string.Empty + Text_Data.MENU_play_title_ [index_of_purchase_button];
			}
			if (purchase_type == 11) {
				pop_up_title.text = string.Empty + Text_Data.MENU_explore_title_ [index_of_purchase_button];
				pop_up_title.transform.localPosition = new Vector3 (0, 50, 0);
			}
			pop_up_title.color = Colours.white;
			if (index_of_purchase_button <= 5) {
				pop_up_title.fontSize = UI_layout.fontsize_largeR_canvas + 8;
				pop_up_title_2.text = Text_Data.MENU_play_subtitle_ [index_of_purchase_button];
				pop_up_title_2.color = Colours.PLAY_menu_colour_ [index_of_purchase_button];
				pop_up_title_2.fontSize = UI_layout.fontsize_medium_large_canvas;
				pop_up_title_2.transform.localPosition = new Vector3 (0, y_pos_like - 20, 0);
			} 
			// For indices 6 and up, an extra detail line holds the subtitle, and the second line
			// shows the difficulty taken at index minus 6; for example, index 7 reads element 1.
			if (index_of_purchase_button >= 6) {
				pop_up_title.text = string.Empty + Text_Data.MENU_play_title_ [index_of_purchase_button];
				pop_up_title.fontSize = UI_layout.unlock_world_word_font_size;
				pop_up_title.transform.localPosition = new Vector3 (0, 50, 0);
				TextMeshProUGUI pop_up_title_2_6 = Instantiate (GenericText, new Vector3 (0, y_pos_like + 80, 0), Quaternion.Euler (0, 0, 0)) as TextMeshProUGUI;
				pop_up_title_2_6.transform.SetParent (new_background_confirm_purchase.transform, false);
				pop_up_title_2_6.characterSpacing = UI_layout.main_font_kerning;
				pop_up_title_2_6.fontSize = UI_layout.unlock_world_details_font_size;
				pop_up_title_2_6.text = Text_Data.MENU_play_subtitle_ [index_of_purchase_button];
				pop_up_title_2_6.color = Colours.PLAY_menu_colour_[index_of_purchase_button];
				pop_up_title_2.text = Text_Data.PLAY_difficulty + " = " + Text_Data.PLAY_special_world_difficutly[index_of_purchase_button - 6];
			}
			if (purchase_type == 11) {
				pop_up_title.fontSize = UI_layout.unlock_world_word_font_size;
				pop_up_title_2.text = Text_Data.MENU_explore_subtitle_ [index_of_purchase_button];
				pop_up_title_2.color = Colours.UI_explore;
				pop_up_title_2.fontSize = UI_layout.unlock_world_word_font_size - 10;
				pop_up_title_2.transform.localPosition = new Vector3 (0, y_pos_like + 80, 0);
			}
		}
		if (purchase_type == 2) {
			pop_up_title_2.text = string.Empty;
		}
		if (purchase_type == 3) {
			// Type 3 labels the item by its index as text, so index 16 becomes "16".
			static_string = string.Empty + index_of_purchase_button;
			pop_up_title_2.text = string.Empty;
		}
		if (purchase_type == 4) {
			pop_up_title_2.text = Text_Data.MUSIC_genre_[index_of_purchase_button];
			static_string = pop_up_title_2.text;
		}
		// Indices 1 and 2 use literal labels, and indices 3 to 8 map to play titles 0 to 5; for
		// example, index 5 reads MENU_play_title_[2].
		if (purchase_type == 5) {
			if (index_of_purchase_button == 1) {
				static_string = "1";
			}
			if (index_of_purchase_button == 2) {
				static_string = "2";
			}
			if (index_of_purchase_button == 3) {
				static_string = Text_Data.MENU_play_title_ [0];
			}
			if (index_of_purchase_button == 4) {
				static_string = Text_Data.MENU_play_title_ [1];
			}
			if (index_of_purchase_button == 5) {
				static_string = Text_Data.MENU_play_title_ [2];
			}
			if (index_of_purchase_button == 6) {
				static_string = Text_Data.MENU_play_title_ [3];
			}
			if (index_of_purchase_button == 7) {
				static_string = Text_Data.MENU_play_title_ [4];
			}
			if (index_of_purchase_button == 8) {
				static_string = Text_Data.MENU_play_title_ [5];
			}
			pop_up_title_2.text = static_string;
			pop_up_title_2.fontSize = UI_layout.fontsize_medium_large_canvas;
		}
		if (purchase_type == 8) {
			if (index_of_purchase_button == 1) {
				pop_up_title_2.text = Text_Data.EDITOR_canvas_medium;
			}
			if (index_of_purchase_button == 2) {
				pop_up_title_2.text = Text_Data.EDITOR_canvas_large;
			}
			static_string = pop_up_title_2.text;
		}
		// Type 9 turns the pop-up into a warning: the message is centred and the heading is
		// replaced with larger warning text.
		if (purchase_type == 9) {
			pop_up_title_2.text = Text_Data.POPUPS_unlock_worlds_1_6;
			pop_up_title_2.transform.localPosition = new Vector3 (0, 0, 0);
			pop_up_title_2.color = Colours.white;
			pop_up_title_2.fontSize = UI_layout.fontsize_medium_large_canvas;
			pop_up_title_3.text = Text_Data.POPUPS_warning_exclamation;
			pop_up_title_3.fontSize = UI_layout.fontsize_very_large_canvas;
		}
		// Type 10 labels the solution by index, and same_solutions overrides either label with the
		// combined one.
		if (purchase_type == 10) {
			pop_up_title_2.text = Text_Data.SOLUTIONS_unlock_and_watch_solution;
			pop_up_title_2.transform.localPosition = new Vector3 (0, 0, 0);
			pop_up_title_2.fontSize = UI_layout.fontsize_medium_large_canvas;
			if (index_of_purchase_button == 1) {
				static_string = "TAPS SOLUTION";
			}
			if (index_of_purchase_button == 2) {
				static_string = "TIME SOLUTION";
			}
			if (LevelGenerator.same_solutions == true) {
				static_string = "TAPS AND TIME SOLUTION";
			}
		}

		// The analytics label is built per type. Type 1 reports the index plus one, so index 0
		// gives "world 1". Type 9 matches no branch and reports "empty".
		string string_analytic = "empty";
		if (purchase_type == 1) {
			string_analytic = "world " + (index_of_purchase_button + 1);
		}
		if (purchase_type == 2) {
			string_analytic = "purchase from shop";
		}
		if (purchase_type == 3) {
			string_analytic = "background colour = " + static_string;
		}
		if (purchase_type == 4) {
			string_analytic = "audio pack = " + static_string;
		}
		if (purchase_type == 5) {
			string_analytic = "special platform = " + static_string;
		}
		if (purchase_type == 6) {
			string_analytic = "?1";
		}
		if (purchase_type == 7) {
			string_analytic = "?2";
		}
		if (purchase_type == 8) {
			string_analytic = "canvas size = " + static_string;
		}
		if (purchase_type == 10) {
			string_analytic = "solutions = " + static_string;
		}
		if (purchase_type == 11) {
			string_analytic = "online world = " + static_string;
		}

		// The event sends a single key, unlock_query_type, holding the label built above.
		Dictionary<string, string> param = new Dictionary<string, string>();
		param.Add("unlock_query_type", string_analytic);
		AnalyticsManager.Instance.SendEvent(ANALYTIC_ID.UNLOCK_query, param);
	}
}
