/*
 * Holds game-wide costs, rewards, timings and text as public static fields that other code reads
 * directly. Start subscribes HandleRemoteSettingsUpdate to Unity's RemoteSettings.Updated event
 * and also runs it once straight away. Each field then takes the remote value, or the fallback
 * given in its call, and takes it again after each update. The field initializers only hold until
 * that first run, and the static AssignArray_ and AssignDictionary helpers fill the same tables
 * from XML nodes instead.
 */
using System.Xml;
using System.Xml.XPath;
using UnityEngine;

public class RemoteVariables : MonoBehaviour
{
	private void Start()
	{
		// Subscribing before the direct call means later updates also refresh the fields, not only
		// the first read.
		RemoteSettings.Updated += new RemoteSettings.UpdatedEventHandler(this.HandleRemoteSettingsUpdate);
		this.HandleRemoteSettingsUpdate();
	}

	/// <summary>
	/// Each key is read with a fallback returned when the key is absent, so after this runs the
	/// fallback, not the field initializer, is the effective default; for example SECS_BETWEEN_ADS
	/// becomes 150, not 240, without a remote value.
	/// </summary>
	private void HandleRemoteSettingsUpdate()
	{
		RemoteVariables.FIRST_WIN_COIN_REWARD = RemoteSettings.GetInt("COMPLETE_level_offline", 100);
		// Arrays are written in place by index, so their lengths stay those of the initializers:
		// both world tables have 10 slots, and only the first 4 online slots are set.
		RemoteVariables.UNLOCK_WORLD_COSTS[0] = RemoteSettings.GetInt("world_01", 0);
		RemoteVariables.UNLOCK_WORLD_COSTS[1] = RemoteSettings.GetInt("world_02", 1400);
		RemoteVariables.UNLOCK_WORLD_COSTS[2] = RemoteSettings.GetInt("world_03", 2500);
		RemoteVariables.UNLOCK_WORLD_COSTS[3] = RemoteSettings.GetInt("world_04", 3142);
		RemoteVariables.UNLOCK_WORLD_COSTS[4] = RemoteSettings.GetInt("world_05", 4900);
		RemoteVariables.UNLOCK_WORLD_COSTS[5] = RemoteSettings.GetInt("world_06", 5900);
		RemoteVariables.UNLOCK_WORLD_COSTS[6] = RemoteSettings.GetInt("world_07", 7000);
		RemoteVariables.UNLOCK_WORLD_COSTS[7] = RemoteSettings.GetInt("world_08", 7000);
		RemoteVariables.UNLOCK_WORLD_COSTS[8] = RemoteSettings.GetInt("world_09", 7000);
		RemoteVariables.UNLOCK_WORLD_COSTS[9] = RemoteSettings.GetInt("world_10", 7000);
		RemoteVariables.UNLOCK_WORLD_ONLINE_COSTS[0] = RemoteSettings.GetInt("world_trending", 2500);
		RemoteVariables.UNLOCK_WORLD_ONLINE_COSTS[1] = RemoteSettings.GetInt("world_best", 5500);
		RemoteVariables.UNLOCK_WORLD_ONLINE_COSTS[2] = RemoteSettings.GetInt("world_online_1", 9000);
		RemoteVariables.UNLOCK_WORLD_ONLINE_COSTS[3] = RemoteSettings.GetInt("world_online_2", 9000);
		// Only slots 0 to 13 of the 50-slot background table are set here; the rest stay 0 unless
		// an XML helper replaces the array.
		RemoteVariables.BACKGROUND_COSTS[0] = RemoteSettings.GetInt("background_00", 0);
		RemoteVariables.BACKGROUND_COSTS[1] = RemoteSettings.GetInt("background_01", 50);
		RemoteVariables.BACKGROUND_COSTS[2] = RemoteSettings.GetInt("background_02", 150);
		RemoteVariables.BACKGROUND_COSTS[3] = RemoteSettings.GetInt("background_03", 300);
		RemoteVariables.BACKGROUND_COSTS[4] = RemoteSettings.GetInt("background_04", 500);
		RemoteVariables.BACKGROUND_COSTS[5] = RemoteSettings.GetInt("background_05", 1000);
		RemoteVariables.BACKGROUND_COSTS[6] = RemoteSettings.GetInt("background_06", 2000);
		RemoteVariables.BACKGROUND_COSTS[7] = RemoteSettings.GetInt("background_07", 4000);
		RemoteVariables.BACKGROUND_COSTS[8] = RemoteSettings.GetInt("background_08", 8000);
		RemoteVariables.BACKGROUND_COSTS[9] = RemoteSettings.GetInt("background_09", 50000);
		RemoteVariables.BACKGROUND_COSTS[10] = RemoteSettings.GetInt("background_10", 20);
		RemoteVariables.BACKGROUND_COSTS[11] = RemoteSettings.GetInt("background_11", 50);
		RemoteVariables.BACKGROUND_COSTS[12] = RemoteSettings.GetInt("background_12", 500);
		RemoteVariables.BACKGROUND_COSTS[13] = RemoteSettings.GetInt("background_13", 1000);
		RemoteVariables.SPECIAL_PLATFORMS_COSTS[0] = RemoteSettings.GetInt("special_platform_00", 0);
		RemoteVariables.SPECIAL_PLATFORMS_COSTS[1] = RemoteSettings.GetInt("special_platform_01", 0);
		RemoteVariables.SPECIAL_PLATFORMS_COSTS[2] = RemoteSettings.GetInt("special_platform_02", 0);
		RemoteVariables.SPECIAL_PLATFORMS_COSTS[3] = RemoteSettings.GetInt("special_platform_03", 150);
		RemoteVariables.SPECIAL_PLATFORMS_COSTS[4] = RemoteSettings.GetInt("special_platform_04", 200);
		RemoteVariables.SPECIAL_PLATFORMS_COSTS[5] = RemoteSettings.GetInt("special_platform_05", 500);
		RemoteVariables.SPECIAL_PLATFORMS_COSTS[6] = RemoteSettings.GetInt("special_platform_06", 1000);
		RemoteVariables.SPECIAL_PLATFORMS_COSTS[7] = RemoteSettings.GetInt("special_platform_07", 10);
		RemoteVariables.SPECIAL_PLATFORMS_COSTS[8] = RemoteSettings.GetInt("special_platform_08", 50);
		RemoteVariables.SPECIAL_PLATFORMS_COSTS[9] = RemoteSettings.GetInt("special_platform_09", 5000);
		RemoteVariables.NUMBER_COINS[0] = RemoteSettings.GetInt("number_coins_00", 200);
		RemoteVariables.NUMBER_COINS[1] = RemoteSettings.GetInt("number_coins_01", 2000);
		RemoteVariables.NUMBER_COINS[2] = RemoteSettings.GetInt("number_coins_02", 5000);
		RemoteVariables.NUMBER_COINS[3] = RemoteSettings.GetInt("number_coins_03", 8000);
		RemoteVariables.NUMBER_COINS[4] = RemoteSettings.GetInt("number_coins_04", 16000);
		RemoteVariables.NUMBER_COINS[5] = RemoteSettings.GetInt("number_coins_05", 50000);
		RemoteVariables.NUMBER_COINS[6] = RemoteSettings.GetInt("number_coins_06", 100000);
		RemoteVariables.NUMBER_COINS[7] = RemoteSettings.GetInt("number_coins_07", 100000);
		RemoteVariables.NUMBER_COINS[8] = RemoteSettings.GetInt("number_coins_08", 100000);
		RemoteVariables.NUMBER_COINS[9] = RemoteSettings.GetInt("number_coins_09", 100000);
		RemoteVariables.CANVAS_SIZE_MEDIUM_COST = RemoteSettings.GetInt("canvas_medium_size", 500);
		RemoteVariables.CANVAS_SIZE_LARGE_COST = RemoteSettings.GetInt("canvas_large_size", 2000);
		RemoteVariables.FIRST_WIN_COIN_REWARD = RemoteSettings.GetInt("complete_level_offline", 100);
		RemoteVariables.TAPS_WIN_COIN_REWARD = RemoteSettings.GetInt("complete_taps_offline", 100);
		RemoteVariables.TIME_WIN_COIN_REWARD = RemoteSettings.GetInt("complete_time_offline", 100);
		RemoteVariables.FIRST_WIN_COIN_REWARD_ONLINE = RemoteSettings.GetInt("complete_level_online", 50);
		RemoteVariables.TAPS_WIN_COIN_REWARD_ONLINE = RemoteSettings.GetInt("complete_taps_online", 50);
		RemoteVariables.TIME_WIN_COIN_REWARD_ONLINE = RemoteSettings.GetInt("complete_time_online", 50);
		RemoteVariables.DAILY_WIN_COIN_REWARD = RemoteSettings.GetInt("complete_daily_chain", 1000);
		RemoteVariables.WORLD_COMPLETE_REWARD = RemoteSettings.GetInt("complete_world", 500);
		RemoteVariables.CONVERT_MULTIPLIER = RemoteSettings.GetInt("convert_multiplier", 20);
		RemoteVariables.SOLUTIONS_COST = RemoteSettings.GetInt("solutions_cost", 400);
		RemoteVariables.SKIP_LEVEL_COST = RemoteSettings.GetInt("skip_level_cost", 800);
		RemoteVariables.ACHIEVEMENT_COIN_REWARD_1 = RemoteSettings.GetInt("achievement_win_1", 25);
		RemoteVariables.ACHIEVEMENT_COIN_REWARD_2 = RemoteSettings.GetInt("achievement_win_2", 50);
		RemoteVariables.ACHIEVEMENT_COIN_REWARD_3 = RemoteSettings.GetInt("achievement_win_3", 75);
		RemoteVariables.ACHIEVEMENT_COIN_REWARD_4 = RemoteSettings.GetInt("achievement_win_4", 100);
		RemoteVariables.SECS_BETWEEN_ADS = RemoteSettings.GetInt("secs_between_ads", 150);
		RemoteVariables.SECS_BETWEEN_SKIP_ADS_REFRESH = RemoteSettings.GetInt("secs_between_skip_ads", 86400);
		RemoteVariables.LVLS_BEFORE_ADS_HALF = RemoteSettings.GetInt("levels_before_half_ads", 5);
		RemoteVariables.LVLS_BEFORE_ADS_FULL = RemoteSettings.GetInt("level_before_full_ads", 16);
		RemoteVariables.SECS_BETWEEN_DAILY_REFRESH = RemoteSettings.GetInt("secs_between_daily_refresh", 60);
		// Text settings fall back to a placeholder string when the key is absent.
		RemoteVariables.NOTIFICATION_TEXT_IOS = RemoteSettings.GetString("notification_text_ios", "text here");
		RemoteVariables.NOTIFICATION_TEXT_ANDROID_TITLE = RemoteSettings.GetString("notification_text_title_android", "text here");
		RemoteVariables.NOTIFICATION_TEXT_ANDROID = RemoteSettings.GetString("notification_text_android", "text here");
		RemoteVariables.EVENT_NAME = RemoteSettings.GetString("event_name", "text here");
		RemoteVariables.EVENT_ADDRESS = RemoteSettings.GetString("event_address", "text here");
		RemoteVariables.EVENT_DATE = RemoteSettings.GetString("event_date", "text here");
		RemoteVariables.EVENT_DETAILS = RemoteSettings.GetString("event_details", "text here");
		// EVENT_ACTIVE falls back to false although its initializer is true, so after this runs it
		// is true only if the remote setting provides true.
		RemoteVariables.EVENT_ACTIVE = RemoteSettings.GetBool("event_active", false);
		RemoteVariables.EVENT_CODE = RemoteSettings.GetString("event_code", "text here");
		RemoteVariables.AUDIO_PACK_COST = RemoteSettings.GetInt("audio_pack_cost", 100);
	}

	/// <summary>
	/// Replaces UNLOCK_WORLD_COSTS with a new array sized to the node's child count and parses each
	/// child's inner text in document order, so the table length follows the XML rather than the
	/// fixed 10 slots; non-numeric text makes int.Parse throw a FormatException.
	/// </summary>
	private static void AssignArray_world(int[] array, XmlNode worldNode)
	{
		RemoteVariables.UNLOCK_WORLD_COSTS = new int[worldNode.ChildNodes.Count];
		for (int i = 0; i < RemoteVariables.UNLOCK_WORLD_COSTS.Length; i++)
		{
			RemoteVariables.UNLOCK_WORLD_COSTS[i] = int.Parse(worldNode.ChildNodes[i].InnerText);
		}
	}

	/// <summary>
	/// Same pattern for the online-world table: length and values come from the node's children.
	/// </summary>
	private static void AssignArray_world_online(int[] array, XmlNode worldNode)
	{
		RemoteVariables.UNLOCK_WORLD_ONLINE_COSTS = new int[worldNode.ChildNodes.Count];
		for (int i = 0; i < RemoteVariables.UNLOCK_WORLD_ONLINE_COSTS.Length; i++)
		{
			RemoteVariables.UNLOCK_WORLD_ONLINE_COSTS[i] = int.Parse(worldNode.ChildNodes[i].InnerText);
		}
	}

	/// <summary>
	/// The 50-slot background table is replaced by one exactly as long as the node's child list.
	/// </summary>
	private static void AssignArray_backgrounds(int[] array, XmlNode worldNode)
	{
		RemoteVariables.BACKGROUND_COSTS = new int[worldNode.ChildNodes.Count];
		for (int i = 0; i < RemoteVariables.BACKGROUND_COSTS.Length; i++)
		{
			RemoteVariables.BACKGROUND_COSTS[i] = int.Parse(worldNode.ChildNodes[i].InnerText);
		}
	}

	/// <summary>
	/// Special platform costs, rebuilt from the node's children the same way.
	/// </summary>
	private static void AssignArray_specialPlatforms(int[] array, XmlNode worldNode)
	{
		RemoteVariables.SPECIAL_PLATFORMS_COSTS = new int[worldNode.ChildNodes.Count];
		for (int i = 0; i < RemoteVariables.SPECIAL_PLATFORMS_COSTS.Length; i++)
		{
			RemoteVariables.SPECIAL_PLATFORMS_COSTS[i] = int.Parse(worldNode.ChildNodes[i].InnerText);
		}
	}

	/// <summary>
	/// Coin amounts, rebuilt from the node's children the same way.
	/// </summary>
	private static void AssignArray_numberCoins(int[] array, XmlNode worldNode)
	{
		RemoteVariables.NUMBER_COINS = new int[worldNode.ChildNodes.Count];
		for (int i = 0; i < RemoteVariables.NUMBER_COINS.Length; i++)
		{
			RemoteVariables.NUMBER_COINS[i] = int.Parse(worldNode.ChildNodes[i].InnerText);
		}
	}

	private static void AssignArray_coinsCost(int[] array, XmlNode worldNode)
	{
	}

	/// <summary>
	/// Adds one entry per child, keyed by the child's element name converted to a CELL_ID and
	/// valued by its parsed inner text; entries go into the existing dictionary, so a key already
	/// present makes Dictionary.Add throw.
	/// </summary>
	private static void AssignDictionary(global::System.Collections.Generic.Dictionary<CELL_ID, int> dict, XmlNode node)
	{
		for (int i = 0; i < node.ChildNodes.Count; i++)
		{
			dict.Add(Utilities.ConvertStringToCellID(node.ChildNodes[i].Name), int.Parse(node.ChildNodes[i].InnerText));
		}
	}

	/// <summary>
	/// 50 holds only until the first update, which uses 100 as the fallback.
	/// </summary>
	public static int AUDIO_PACK_COST = 50;

	/// <summary>
	/// Indices 0 to 9 are filled from the keys world_01 to world_10.
	/// </summary>
	public static int[] UNLOCK_WORLD_COSTS = new int[10];

	public static int[] UNLOCK_WORLD_ONLINE_COSTS = new int[10];

	public static int[] BACKGROUND_COSTS = new int[50];

	public static int[] SPECIAL_PLATFORMS_COSTS = new int[10];

	public static int[] NUMBER_COINS = new int[10];

	/// <summary>
	/// 2222 and 4444 are replaced by the 500 and 2000 fallbacks at the first update.
	/// </summary>
	public static int CANVAS_SIZE_MEDIUM_COST = 2222;

	public static int CANVAS_SIZE_LARGE_COST = 4444;

	public static int FIRST_WIN_COIN_REWARD = 100;

	public static int TAPS_WIN_COIN_REWARD = 100;

	public static int TIME_WIN_COIN_REWARD = 100;

	/// <summary>
	/// Online rewards start at 45 but fall back to 50 once settings are read.
	/// </summary>
	public static int FIRST_WIN_COIN_REWARD_ONLINE = 45;

	public static int TAPS_WIN_COIN_REWARD_ONLINE = 45;

	public static int TIME_WIN_COIN_REWARD_ONLINE = 45;

	public static int DAILY_WIN_COIN_REWARD = 1000;

	/// <summary>
	/// The update fallback of 20 replaces this 10.
	/// </summary>
	public static int CONVERT_MULTIPLIER = 10;

	/// <summary>
	/// The update fallback of 400 replaces this 300.
	/// </summary>
	public static int SOLUTIONS_COST = 300;

	public static int WORLD_COMPLETE_REWARD = 500;

	public static int SKIP_LEVEL_COST = 800;

	public static int ACHIEVEMENT_COIN_REWARD_1 = 25;

	public static int ACHIEVEMENT_COIN_REWARD_2 = 50;

	public static int ACHIEVEMENT_COIN_REWARD_3 = 75;

	public static int ACHIEVEMENT_COIN_REWARD_4 = 100;

	/// <summary>
	/// The update fallback is 150.
	/// </summary>
	public static int SECS_BETWEEN_ADS = 240;

	/// <summary>
	/// The update fallback is 86400, one day in seconds, replacing 1200.
	/// </summary>
	public static int SECS_BETWEEN_SKIP_ADS_REFRESH = 1200;

	public static int LVLS_BEFORE_ADS_HALF = 5;

	public static int LVLS_BEFORE_ADS_FULL = 16;

	public static int SECS_BETWEEN_DAILY_REFRESH = 1200;

	public static string NOTIFICATION_TEXT_IOS = "come and check out new levels!";

	public static string NOTIFICATION_TEXT_ANDROID_TITLE = "OCO";

	public static string NOTIFICATION_TEXT_ANDROID = "come and check out new levels!";

	public static string EVENT_NAME = "Event Name";

	public static string EVENT_ADDRESS = "Event Address";

	public static string EVENT_DATE = "Event Date";

	public static string EVENT_DETAILS = "Event Details";

	public static bool EVENT_ACTIVE = true;

	public static string EVENT_CODE = "Event Code";
}
