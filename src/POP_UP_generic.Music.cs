/*
 * Builds the music-selection pop-up: a backing fade, a large background with a close button, a
 * title, and one row per audio pack. create_music_popup marks pack 0 unlocked and nests the fade,
 * background and content objects in that order. It stores the content's ToggleGroup in t_group and
 * only then calls create_audio_pack_buttons, which puts rows into that group. Unlocked packs
 * become grouped toggles that write their index to the shared audio_pack_selected. Locked packs
 * show the remote cost and open a purchase confirmation at the button's position.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public partial class POP_UP_generic : SceneSingleton<POP_UP_generic>
{
	public void create_music_popup(int pop_up_layer, bool refreshing)
	{
		this.open_pop_up();
		// This runs before create_audio_pack_buttons reads each pack's saved flag further down.
		ResourcesSingleton<SaveDataManager>.Instance.unlock_audio_pack(0);
		this.new_back_fade = UnityEngine.Object.Instantiate<GameObject>(this.pop_up_back_fade, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f));
		this.new_back_fade.transform.SetParent(this.parentCanvas.transform, false);
		this.new_background_music = UnityEngine.Object.Instantiate<GameObject>(this.popup_background_large, new Vector3(0f, this.pop_up_y_pos, 0f), Quaternion.Euler(0f, 0f, 0f));
		this.new_background_music.transform.SetParent(this.new_back_fade.transform, false);
		GameObject footer_button_close = UnityEngine.Object.Instantiate<GameObject>(this.button_close, new Vector3(0f, UI_layout.button_superlargeback_footer_y, 0f), Quaternion.Euler(0f, 0f, 0f));
		footer_button_close.transform.SetParent(this.new_background_music.transform, false);
		Scroll_pop_ups s_pop_up = this.new_background_music.GetComponent<Scroll_pop_ups>();
		// Only a layer-1 call sets the shared first_pop_up_onscreen to 1; other layers pass on
		// whatever value it already holds.
		if (pop_up_layer == 1)
		{
			POP_UP_generic.first_pop_up_onscreen = 1;
		}
		s_pop_up.set_up_OPEN(POP_UP_generic.first_pop_up_onscreen, refreshing);
		// Closing goes through the Scroll_pop_ups transition. The delegate captures s_pop_up, so
		// each close button acts on its own background.
		footer_button_close.GetComponentInChildren<Button>().onClick.AddListener(delegate()
		{
			s_pop_up.start_close_transition(1);
		});
		this.newContent = UnityEngine.Object.Instantiate<GameObject>(this.content_music);
		this.newContent.transform.SetParent(this.new_background_music.transform, false);
		// t_group must be set before create_audio_pack_buttons runs, because every unlocked toggle
		// joins this group and only one can be on at a time.
		this.t_group = this.newContent.GetComponent<ToggleGroup>();
		TextMeshProUGUI popup_title = UnityEngine.Object.Instantiate<TextMeshProUGUI>(this.GenericText, new Vector3(0f, UI_layout.title_largeback_y, 0f), Quaternion.Euler(0f, 0f, 0f));
		popup_title.transform.SetParent(this.new_background_music.transform, false);
		popup_title.text = Text_Data.MUSIC_select_music;
		popup_title.fontSize = UI_layout.fontsize_large_canvas;
		popup_title.characterSpacing = UI_layout.main_font_kerning;
		this.create_audio_pack_buttons(this.newContent);
	}

	public void create_audio_pack_buttons(GameObject parent_canvas)
	{
		// The count is fixed at six, so audio_packs_unlocked, GAME_back_ and MUSIC_genre_ each
		// need at least six entries.
		for (int i = 0; i < 6; i++)
		{
			// index copies i so that each listener captures its own value. Capturing the loop
			// variable would leave every listener reading 6 after the loop.
			int index = i;
			// A pack counts as unlocked only when its stored int is exactly 1; a missing key reads
			// 0 and builds the locked row.
			int audio_unlocked = PlayerPrefs.GetInt(SaveDataManager.audio_packs_unlocked[index]);
			MonoBehaviour.print("audio_unlocked = " + audio_unlocked);
			if (audio_unlocked == 1)
			{
				GameObject newButton = UnityEngine.Object.Instantiate<GameObject>(this.button_audio_pack);
				newButton.transform.SetParent(parent_canvas.transform, false);
				Toggle pack_toggle = newButton.GetComponentInChildren<Toggle>();
				pack_toggle.group = this.t_group;
				// Only the row matching the static audio_pack_selected starts on. If that pack is
				// locked or outside 0–5, no toggle starts on.
				if (index == POP_UP_generic.audio_pack_selected)
				{
					pack_toggle.isOn = true;
				}
				newButton.GetComponent<Image>().color = Colours.GAME_back_[index];
				// Child 1 of both row prefabs holds the name label, and child 2 of the locked
				// prefab holds the price.
				newButton.transform.GetChild(1).GetComponent<TextMeshProUGUI>().text = Text_Data.MUSIC_genre_[i];
				newButton.transform.GetChild(1).GetComponent<TextMeshProUGUI>().fontSize = UI_layout.button_generic_name_font_size;
				newButton.transform.GetChild(1).GetComponent<TextMeshProUGUI>().characterSpacing = UI_layout.main_font_kerning;
				// The saved choice is the static index written here, not the toggle's own state.
				newButton.GetComponentInChildren<Toggle>().onValueChanged.AddListener(delegate(bool currentValue)
				{
					POP_UP_generic.audio_pack_selected = index;
					print("audio_pack_selected ON PRESS =" + POP_UP_generic.audio_pack_selected);
				});
			}
			else
			{
				GameObject newButton2 = UnityEngine.Object.Instantiate<GameObject>(this.button_audio_pack_locked);
				newButton2.transform.SetParent(parent_canvas.transform, false);
				// The cost is read once when the row is built and captured by the listener, so a
				// later change to AUDIO_PACK_COST does not reach a row that already exists.
				int cost_of_background = RemoteVariables.AUDIO_PACK_COST;
				newButton2.transform.GetChild(1).GetComponent<TextMeshProUGUI>().text = Text_Data.MUSIC_genre_[i];
				newButton2.transform.GetChild(1).GetComponent<TextMeshProUGUI>().fontSize = UI_layout.button_generic_name_font_size;
				newButton2.transform.GetChild(1).GetComponent<TextMeshProUGUI>().characterSpacing = UI_layout.main_font_kerning;
				newButton2.transform.GetChild(2).GetComponent<TextMeshProUGUI>().text = cost_of_background.ToString();
				newButton2.GetComponentInChildren<Button>().onClick.AddListener(delegate()
				{
					MonoBehaviour.print("doing this");
					// Passes this pack's index and the captured cost, along with the locked
					// button's world x and y, so the confirmation appears at that row.
					this.create_confirm_purchase_popup(4, index, 0, cost_of_background, 0, newButton2.transform.position.x, newButton2.transform.position.y);
					MonoBehaviour.print("newButton.transform.position.x =" + newButton2.transform.position.x);
					MonoBehaviour.print("newButton.transform.position.y =" + newButton2.transform.position.y);
				});
			}
		}
	}

	public static int unlock_index_selected = 9999999;
}
