/*
 * Watches the frame rate during the first few levels and lowers the quality level when play stays
 * slow. Start applies the saved level and creates a hidden notice only when monitoring can run.
 * LateUpdate smooths fps during play and samples it every half second, showing the notice after
 * repeated slow samples. After 20 samples it drops to low_quality and saves that choice if at
 * least 17 were slow.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Quality_Controller : MonoBehaviour
{
	public Text fps_text;

	public Text fps_text2;

	private float timer;

	private float fps = 60f;

	private float updateCutoff = 0.5f;

	private int low_frame_counter;

	private int counter1;

	private int current_quality;

	private int high_quality = 1;

	private int low_quality;

	private int level_threshold = 3;

	public GameObject canvas;

	public TextMeshProUGUI text_generic;

	private TextMeshProUGUI text_optimising;

	private void Start()
	{
		// A quality index of 0 turns monitoring off, since both Start and LateUpdate require
		// current_quality > 0.
		this.current_quality = SaveDataManager.SETUP_quality_setting;
		QualitySettings.SetQualityLevel(this.current_quality, true);
		// text_optimising is created only under this condition, which LateUpdate repeats before it
		// touches the text.
		if (SaveDataManager.STATS_num_levels_completed < this.level_threshold && this.current_quality > 0)
		{
			this.text_optimising = UnityEngine.Object.Instantiate<TextMeshProUGUI>(this.text_generic, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f));
			this.text_optimising.transform.SetParent(this.canvas.transform, false);
			this.text_optimising.fontSize = UI_layout.fontsize_medium_canvas;
			this.text_optimising.characterSpacing = UI_layout.main_font_kerning;
			this.text_optimising.color = Colours.pure_white;
			this.text_optimising.text = Text_Data.NOTIFICATIONS_optimising_video_settings;
			this.text_optimising.enabled = false;
		}
	}

	private void LateUpdate()
	{
		if (SaveDataManager.STATS_num_levels_completed < this.level_threshold && this.current_quality > 0 && Create_Main_Menu.game_state == 2)
		{
			// The weight grows with frame time. At 60 fps, dt ≈ 0.0167 gives about 0.032, so the
			// average moves about 3% toward each frame's rate.
			float smoothing = Time.deltaTime / (Time.deltaTime + 0.5f);
			float instant_fps = 1f / Time.deltaTime;
			if (smoothing <= 0.001)
			{
				smoothing = 0.01f;
			}
			// A near-zero deltaTime would give a huge instant rate, so that frame counts as 55
			// instead.
			if (instant_fps > 100000f)
			{
				instant_fps = 55f;
			}
			this.fps = Mathf.Lerp(this.fps, instant_fps, smoothing);
			this.timer += Time.deltaTime;
			if (this.timer > this.updateCutoff)
			{
				this.timer = 0f;
				if (this.fps < 55f)
				{
					this.low_frame_counter++;
					// The notice appears from the sixth slow sample in a window, about 3 s of slow
					// play.
					if (this.low_frame_counter > 5)
					{
						this.text_optimising.enabled = true;
					}
				}
				else
				{
					this.text_optimising.enabled = false;
				}
				this.counter1++;
				if (this.counter1 >= 20)
				{
					// 20 samples at 0.5 s make a 10 s window. With 17 or more slow samples the
					// level drops to low_quality (0) and is saved, and current_quality becoming 0
					// ends monitoring.
					if (this.low_frame_counter >= 17 && this.current_quality > this.low_quality)
					{
						QualitySettings.SetQualityLevel(this.low_quality, true);
						PlayerPrefs.SetInt("setup_quality_setting", this.low_quality);
						this.current_quality = this.low_quality;
						this.text_optimising.enabled = false;
					}
					this.counter1 = 0;
					this.low_frame_counter = 0;
				}
			}
		}
		// The notice is hidden whenever game_state is 1.
		if (SaveDataManager.STATS_num_levels_completed < this.level_threshold && Create_Main_Menu.game_state == 1 && this.current_quality > 0)
		{
			this.text_optimising.enabled = false;
		}
	}
}
