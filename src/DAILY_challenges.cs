/*
 * Chooses and describes the daily challenge. select_level derives today's level and challenge
 * option from the local date and stores them through SaveDataManager. set_daily_text then loads
 * the comma-separated daily level data, reads perfect taps and time from slots 34 and 35, reads
 * the challenge type, bits multiplier and target type from the triple for the stored option, and
 * counts bit cells. get_level_description turns those codes into scaling factors and a time limit,
 * and it must run before get_level_target, which uses them to build the live progress text and to
 * call kill_player once a limit is passed. The remaining methods reset the daily state and the
 * streak around local midnight.
 */
using UnityEngine;
using Extensions;
using System;
using UnityEngine.UI;
using TMPro;



public class DAILY_challenges : SceneSingleton<DAILY_challenges> {
  private int current_daily_world;
	private int current_daily_level;
  private int challenge_option;
  private int level_multiplier;
  /// <summary>
  /// Selects the goal: 1 limits taps, 2 limits time, and 3 asks for bits within a time limit. With
  /// 0, no branch matches and the description stays at its placeholder.
  /// </summary>
  public static int challenge_type = 0;
  /// <summary>
  /// Code 1 to 4, which get_level_description maps to the share of bits required.
  /// </summary>
  public static int bits_multiplier;
  private float multiply_the_bits;
  /// <summary>
  /// Code 1 to 8, which get_level_description maps to a factor on the perfect taps or time.
  /// </summary>
  public static int target_type;
  public static int perfect_taps;
  public static int perfect_time;
  public static bool daily_challenge_gamemode;
  private float target;
  private TimeSpan time_tot;
  private TimeSpan current_time;
  /// <summary>
  /// Limit in hundredths of a second, compared in get_level_target against Timer*100.
  /// </summary>
  private float time_target;
  /// <summary>
  /// set_daily_text sets this to a count of bit cells, and get_level_target later overwrites it
  /// with a scaled coin total.
  /// </summary>
  public int target_coins;
  private int month;
  private int day;
  private int hours;
  private int mins;
  private int secs;
  int[] levelArray;
  int temp_secs;
  public static int test_num;
  private string condition = string.Empty;


	public DAILY_challenges(){

	}

	void Start(){
    get_current_day();
  }

  public int get_target_coins(){
    return target_coins;
  }

	/// <summary>
	/// Uses the zero-based day as the level in world 0 and the month's parity as the option, so
	/// only options 0 and 1 come from here. Example: month 3 and day 15 become 2 and 14, giving
	/// option 0 and level 14.
	/// </summary>
	public void select_level(){
    get_current_day();
    current_daily_world = 0;
    challenge_option = month%2;
    level_multiplier = 0;
    test_num = challenge_option;
    current_daily_level = day*(level_multiplier+1);
    ResourcesSingleton<SaveDataManager>.Instance.set_daily_world_and_level(current_daily_world, current_daily_level, challenge_option);
	}

  // Check for coin & platform specific unlocks
  public int check_for_specials() {
    // Scans cells 63 to 831 and records the world number whenever a cell holds a platform code
    // whose world is still locked in PlayerPrefs. platformsReq is not cleared between cells. ans
    // is seeded with 5 on the first match and then drops to the smallest number seen. Example: a
    // locked tech cell (4) followed by a locked water cell (3) returns 3. With no match the result
    // is 0. levelArray must already be loaded by set_daily_text.
    int platformsReq = 0;
    int ans = 0;
    // Loop through objects for the day to check what is required
    for (int i = 0; i <= 768; i++) {
      if((levelArray[i + 63] == 8) & (PlayerPrefs.GetInt(SaveDataManager.worlds_unlocked[5]) == 0)){ // 5 for ice
          platformsReq = 5;
      }
      if((levelArray[i + 63] == 6) & (PlayerPrefs.GetInt(SaveDataManager.worlds_unlocked[4]) == 0)){ // 4 for tech
          platformsReq = 4;
      }
      if((levelArray[i + 63] == 5) & (PlayerPrefs.GetInt(SaveDataManager.worlds_unlocked[3]) == 0)){ // 3 for water/beach
          platformsReq = 3;
      }
      if((levelArray[i + 63] == 2) & (PlayerPrefs.GetInt(SaveDataManager.worlds_unlocked[2]) == 0)){ // 2 for nightfall & space
          platformsReq = 2;
      }
      if((levelArray[i + 63] == 4) & (PlayerPrefs.GetInt(SaveDataManager.worlds_unlocked[1]) == 0)){// 1 for summer & volcanic
          platformsReq = 1;
      }
      if((platformsReq > 0) & (ans == 0)){
        ans = 5;
      }
      if(platformsReq < ans){
        ans = platformsReq;
      }
    }
    return ans;
  }

  private int[] LoadDailyArrayOffline() {
      // Reference the file
      TextAsset t1 = ResourcesSingleton<SaveDataManager>.Instance.GetDailyLevelData();
      // Load the array to return to the editor
      return LoadArrayFromText(t1.text);
  }

  /// <summary>
  /// int.Parse throws FormatException on any token that is not an integer, including the empty
  /// token left by a trailing comma.
  /// </summary>
  private int[] LoadArrayFromText(string text) {
      // Split the array by commas (1 platform = 1 number)
      var stringArray = text.Split(',');
      // Convert the array to an INT array
      return System.Array.ConvertAll(stringArray, int.Parse);
  }

  /// <summary>
  /// Editor counterpart of set_daily_text that reads the level editor's array and its challenge
  /// option. It leaves levelArray and target_coins untouched, and an option outside 0 to 2 keeps
  /// the previous static values.
  /// </summary>
  public void set_daily_text_editor(){
    int[] text_conversion;
    text_conversion = SceneSingleton<LevelGenerator>.Instance.LoadArrayFromEditor();
    perfect_taps = text_conversion[34];
    perfect_time = text_conversion[35];
    if(SceneSingleton<LevelEditorLevelGenerator>.Instance.get_challenge_option() == 0){
      challenge_type = text_conversion[16];
      bits_multiplier= text_conversion[17];
      target_type = text_conversion[18];
    }

    if(SceneSingleton<LevelEditorLevelGenerator>.Instance.get_challenge_option() == 1){
      challenge_type = text_conversion[19];
      bits_multiplier = text_conversion[20];
      target_type = text_conversion[21];
    }

    if(SceneSingleton<LevelEditorLevelGenerator>.Instance.get_challenge_option() == 2){
      challenge_type = text_conversion[22];
      bits_multiplier = text_conversion[23];
      target_type = text_conversion[24];
    }
  }

  public void set_daily_text(){
    print("SET DAILY TARGETS");
    levelArray = LoadDailyArrayOffline();
    perfect_taps = levelArray[34];
    perfect_time = levelArray[35];
    print("SET DAILY TARGETS: levelArray[34] TAPS = " + (levelArray[34]));
    print("SET DAILY TARGETS: levelArray[35] TIME = " + (levelArray[35]));
    // Slots 16-18, 19-21 and 22-24 hold the challenge type, bits multiplier and target type for
    // options 0, 1 and 2.
    if(ResourcesSingleton<SaveDataManager>.Instance.current_daily_challenge_option == 0){
      challenge_type = levelArray[16];
      bits_multiplier= levelArray[17];
      target_type = levelArray[18];
    }

    if(ResourcesSingleton<SaveDataManager>.Instance.current_daily_challenge_option == 1){
      challenge_type = levelArray[19];
      bits_multiplier = levelArray[20];
      target_type = levelArray[21];
    }

    if(ResourcesSingleton<SaveDataManager>.Instance.current_daily_challenge_option == 2){
      challenge_type = levelArray[22];
      bits_multiplier = levelArray[23];
      target_type = levelArray[24];
    }

    // Get the target quantity for bits
    target_coins = 0;
    // Each cell equal to 7 adds one bit. The array needs at least 832 entries or indexing throws.
    for (int i = 0; i <= 768; i++) {
      if(levelArray[i + 63] == 7) {
        target_coins += 1;
      }
    }
  }

  public string get_level_description(){
    string ans = "hello - no condition set";
    // Codes 1 to 4 require 100%, 75%, 50% or 20% of the bits. Any other code keeps the factor from
    // an earlier call, or 0 if there was none.
    if(bits_multiplier == 1){
      multiply_the_bits = 1f;
    }
    if(bits_multiplier == 2){
      multiply_the_bits = 0.75f;
    }
    if(bits_multiplier == 3){
      multiply_the_bits = 0.5f;
    }
    if(bits_multiplier == 4){
      multiply_the_bits = 0.2f;
    }
    // An unknown target code keeps the earlier factor, and a factor still at 0 falls back to 1.
    if(target_type == 1){
      target = 1f;
    }
    if(target_type == 2){
      target = 1.1f;
    }
    if(target_type == 3){
      target = 1.25f;
    }
    if(target_type == 4){
      target = 1.5f;
    }
    if(target_type == 5){
      target = 0.8f;
    }
    if(target_type == 6){
      target = 0.6f;
    }
    if(target_type == 7){
      target = 0.4f;
    }
    if(target_type == 8){
      target = 0.9f;
    }
    if(target == 0){
      target = 1f;
    }

    if(challenge_type == 2){
      // Rounds up and adds 3. Example: perfect_time 400 with target 1.25 gives 503, so time_tot is
      // 5030 ms and prints as 00:05:03.
      time_target = (Mathf.CeilToInt((perfect_time)*(target))+3);
      time_tot = new TimeSpan(0, 0, 0, 0, Mathf.CeilToInt(time_target*10));
    }
    if(challenge_type == 3){
      time_target = (Mathf.CeilToInt((perfect_time)*(target))+3);
      time_tot = new TimeSpan(0, 0, 0, 0, Mathf.CeilToInt(time_target*10));
    }
    if(challenge_type == 1){
      // Example: perfect_taps 10 with target 1.5 allows 15 taps.
      ans = string.Format(Text_Data.DAILY_complete_in_01, (condition+Mathf.CeilToInt((perfect_taps)*(target))));
    }
    if(challenge_type == 2){
      ans = string.Format(Text_Data.DAILY_complete_in_02, (String.Format("{0:00}:{1:00}:{2:00}", time_tot.Minutes, time_tot.Seconds, time_tot.Milliseconds/10)));
    }
    if(challenge_type == 3){
      // The bit goal rounds up, so 30 bit cells at 0.75 ask for 23.
      ans = string.Format(Text_Data.DAILY_collect_bits_in_01, (Mathf.CeilToInt(target_coins*multiply_the_bits)), (String.Format("{0:00}:{1:00}:{2:00}", time_tot.Minutes, time_tot.Seconds, time_tot.Milliseconds/10)));
    }
    return ans;
  }

  public int get_daily_type() {
    print("challenge_type = " + challenge_type);
    return challenge_type;
  }

  public string get_level_target(){
    string target_text = "target";

    // Uses GameManager's coin quantity scaled by multiply_the_bits in place of the bit-cell count
    // from the daily data.
    target_coins = Mathf.CeilToInt((SceneSingleton<GameManager>.Instance.get_coin_quantity())*(multiply_the_bits));
    // Puts hundredths in the millisecond slot, so current_time.Milliseconds prints directly as two
    // digits. time_tot holds true milliseconds and is therefore divided by 10.
    current_time = new TimeSpan(0, 0, Mathf.FloorToInt(SceneSingleton<ScoreManager>.Instance.Timer/60), Mathf.FloorToInt(SceneSingleton<ScoreManager>.Instance.Timer%60), ((int)((SceneSingleton<ScoreManager>.Instance.Timer%1)*100)));

    if(challenge_type == 1){
      target_text = SceneSingleton<ScoreManager>.Instance.TapsCompleted +"/"+ Mathf.CeilToInt((perfect_taps)*(target));
    }
    if(challenge_type == 2){
      target_text = (String.Format("{0:00}:{1:00}:{2:00}", current_time.Minutes, current_time.Seconds, current_time.Milliseconds)) + "/" + String.Format("{0:00}:{1:00}:{2:00}", time_tot.Minutes, time_tot.Seconds, time_tot.Milliseconds/10);
    }
    if(challenge_type == 3){
      target_text = SceneSingleton<GameManager>.Instance.get_coins_collected() + "/" + target_coins + "\n" + (String.Format("{0:00}:{1:00}:{2:00}", current_time.Minutes, current_time.Seconds, current_time.Milliseconds)) + "/" + String.Format("{0:00}:{1:00}:{2:00}", time_tot.Minutes, time_tot.Seconds, time_tot.Milliseconds/10);
    }

    // Relies on target and time_target from get_level_description. Type 3 is failed on time only,
    // not on bits.
    if((challenge_type == 1) && (SceneSingleton<ScoreManager>.Instance.TapsCompleted > Mathf.CeilToInt((perfect_taps)*(target)))){
      SceneSingleton<PlayerController>.Instance.kill_player();
    }
    if((challenge_type == 2) && ((SceneSingleton<ScoreManager>.Instance.Timer*100f) > time_target)){
      SceneSingleton<PlayerController>.Instance.kill_player();
    }
    if((challenge_type == 3) && ((SceneSingleton<ScoreManager>.Instance.Timer*100f) > time_target)){
      SceneSingleton<PlayerController>.Instance.kill_player();
    }

    return target_text;
  }

  /// <summary>
  /// Zero-based values from the local clock: month 0 to 11 and day 0 to 30.
  /// </summary>
  public void get_current_day(){
    DateTime tbs = System.DateTime.Now;
    month = tbs.Month-1;
    day = tbs.Day-1;
  }

  /// <summary>
  /// Returns the rounded number of seconds until the next local midnight. The result exceeds 86395
  /// only in the first few seconds after midnight (86397 at three seconds past), so the reset check
  /// runs only if this is called in that window.
  /// </summary>
  public int get_time_until_next_daily_challenge(){
    DateTime currentDate = System.DateTime.Now;
    System.DateTime futureDate = currentDate.AddDays(1).Date; //change to just date (no time) tomorrow
    double seconds_to_midnight = (futureDate - currentDate).TotalSeconds;
    int seconds_to_midnight_int = Mathf.RoundToInt((float)seconds_to_midnight);

    if(seconds_to_midnight_int > 86395){
      check_days_since_last_reset();
    }

    return seconds_to_midnight_int;
  }

  public void reset_daily_challenge(){
    ResourcesSingleton<SaveDataManager>.Instance.set_daily_active_status(0);
    ResourcesSingleton<SaveDataManager>.Instance.daily_challenge_complete(0);
    check_days_since_last_daily_complete();
  }

  public void check_days_since_last_daily_complete(){
    // A gap of more than one day since the last completion breaks the streak, while exactly one
    // day keeps it.
    if(ResourcesSingleton<SaveDataManager>.Instance.get_days_since_last_completed() > 1){
      ResourcesSingleton<SaveDataManager>.Instance.reset_dailys_in_a_row();
    }
  }

  public void check_days_since_last_reset(){
    if(ResourcesSingleton<SaveDataManager>.Instance.get_days_since_last_reset() >= 1) {
      reset_daily_challenge();
    }
  }
}
