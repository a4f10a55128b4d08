/*
 * Gives a menu element a sine-wave pulse in scale and applies a few per-frame display updates.
 * setup records the element's index, menu layer, type and base scale, the world unlock cost for
 * types 1 and 2, and the currency held at that moment. A padlock element of type below 9 then
 * pulses permanently once that currency covers the cost. Otherwise it pulses while pulse_now is
 * set and its layer is the menu's target zoom layer, and its scale resets when the layer differs.
 * The daily-streak sprite and the intro fade are also applied each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class pulsing_object : MonoBehaviour
{
	public float pulsing_scale;

	public float timer1;

	public int this_index;

	private int this_type;

	private float this_scale;

	public GameObject this_object_image;

	private float red_start;

	private float blue_start;

	private float green_start;

	private float red;

	private float blue;

	private float green;

	private byte colour_multiplier;

	private byte reddy;

	private int this_menu_level;

	public float local_scale_multiplier;

	public float start_scale_multiplier;

	public bool pulsing_always;

	private float start_scale;

	public bool delay_pulsing;

	public bool world_padlock;

	public Sprite[] daily_ = new Sprite[7];

	public bool pulse_now;

	public bool wedge_image;

	private float angle_in_degrees;

	private int currency;

	private int this_world_cost;

	private CanvasGroup this_group_canvas;

	private void Start()
	{
		this.colour_multiplier = 1;
		this.this_group_canvas = base.GetComponent<CanvasGroup>();
		// setup may run before Start, so a scale it already set is kept; only an unset 0 falls
		// back to the current localScale.x.
		if (this.this_scale == 0f)
		{
			this.this_scale = base.transform.localScale.x;
		}
		// A start_scale_multiplier of 0 counts as unset and becomes 1.
		if (this.start_scale_multiplier == 0f)
		{
			this.start_scale = 1f;
		}
		else
		{
			this.start_scale = this.start_scale_multiplier;
		}
	}

	public void setup(int index, int menu_level, bool always_pulse, float scale, int type)
	{
		this.this_type = type;
		this.this_index = index;
		this.this_menu_level = menu_level;
		this.pulsing_always = always_pulse;
		this.this_scale = scale;
		// Currency is sampled only here, so the padlock check in Update does not see later changes
		// until setup runs again.
		this.currency = ResourcesSingleton<SaveDataManager>.Instance.GetCurrencyCollected();
		if (this.this_type == 1)
		{
			this.this_world_cost = RemoteVariables.UNLOCK_WORLD_COSTS[this.this_index];
		}
		if (this.this_type == 2 && this.this_index > 0)
		{
			// Online costs are offset by one: index 3 reads entry 2, and index 0 reads no entry.
			this.this_world_cost = RemoteVariables.UNLOCK_WORLD_ONLINE_COSTS[this.this_index - 1];
		}
	}

	public void change_pulsing_state(bool pulsing_state)
	{
		this.pulsing_always = pulsing_state;
		UnityEngine.MonoBehaviour.print("changed pulsing state");
	}

	private void Update()
	{
		if (this.world_padlock && this.currency >= this.this_world_cost && this.this_type < 9)
		{
			this.pulsing_always = true;
		}
		if (!this.pulsing_always)
		{
			// rotation.z is the quaternion component, which is zero when there is no z rotation. A
			// rotated element stops pulsing only when its scale factor is within 0.5% of 1, so it
			// comes to rest near its normal size.
			if (base.transform.rotation.z != 0f && (this.this_scale + this.pulsing_scale) * this.start_scale > 0.995f && (this.this_scale + this.pulsing_scale) * this.start_scale < 1.005f)
			{
				this.pulse_now = false;
			}
			if (base.transform.rotation.z == 0f && !this.world_padlock)
			{
				this.pulse_now = true;
			}
			if (this.this_menu_level != Create_Main_Menu.target_menu_zoom_layer && this.pulsing_scale != 0f)
			{
				this.pulsing_scale = 0f;
				base.transform.localScale = new Vector3((this.this_scale + this.pulsing_scale) * this.start_scale, (this.this_scale + this.pulsing_scale) * this.start_scale, 1f);
			}
		}
		if (this.pulsing_always || (this.pulse_now && this.this_menu_level == Create_Main_Menu.target_menu_zoom_layer))
		{
			// The timer gains 8.33° per frame at 60 fps, so one full sine cycle takes about 43
			// frames, roughly 0.72 s.
			this.timer1 += 8.333333f * (Time.deltaTime * 60f);
			this.angle_in_degrees = this.timer1 * 3.14159274f / 180f;
			if (this.timer1 > 1E+09f)
			{
				this.timer1 = 0f;
			}
			// The amplitude is local_scale_multiplier/50: with a multiplier of 1, the scale swings
			// ±0.02 around this_scale before being multiplied by start_scale.
			this.pulsing_scale = Mathf.Sin(this.angle_in_degrees) / (50f / this.local_scale_multiplier);
			base.transform.localScale = new Vector3((this.this_scale + this.pulsing_scale) * this.start_scale, (this.this_scale + this.pulsing_scale) * this.start_scale, 1f);
		}
		if (this.wedge_image && this.this_index == 7)
		{
			// A wedge at index 7 shows the sprite for the daily streak count, which must be 0–6 to
			// fit the seven-entry array.
			base.transform.GetChild(1).GetComponent<Image>().sprite = this.daily_[SaveDataManager.STATS_num_dailys_in_a_row];
		}
		if (this.wedge_image && INTRO_SEQUENCE.intro_sequence_index == 2)
		{
			// During intro step 2 the wedge follows the intro's shared alpha, which needs a
			// CanvasGroup on this object.
			this.this_group_canvas.alpha = INTRO_SEQUENCE.intro_alpha;
		}
	}
}
