/*
 * Settings screen with debug buttons and audio toggles. The debug buttons change the static
 * minimum unlock values that WorldSelectManager and LevelSelectManager read. Each audio toggle
 * flips a flag stored in PlayerPrefs, saves it at once and shows the new state as "On" or "Off".
 * ResetData clears all PlayerPrefs and has SaveDataManager set up its data again.
 */
using UnityEngine;
using TMPro;

public class SettingsScreen : MonoBehaviour {

    [SerializeField] private TextMeshProUGUI debugLevelIndexUI;
    [SerializeField] private TextMeshProUGUI debugWorldIndexUI;

    [SerializeField] private TextMeshProUGUI melodyOneText;
    [SerializeField] private TextMeshProUGUI melodyTwoText;
    [SerializeField] private TextMeshProUGUI kickText;
    [SerializeField] private TextMeshProUGUI snareText;
    [SerializeField] private TextMeshProUGUI hiHatText;
    [SerializeField] private TextMeshProUGUI coinSoundEffectsText;

    private void Start() {
        debugLevelIndexUI.text = LevelSelectManager.MINIMUM_LEVEL_UNLOCK_VALUE.ToString();
        debugWorldIndexUI.text = WorldSelectManager.MINIMUM_WORLD_UNLOCK_VALUE.ToString();
    }

    public void ResetData() {
        // PlayerPrefs is cleared first so SaveDataManager re-initialises over an empty store; Save
        // runs last to write the result to disk.
        PlayerPrefs.DeleteAll();
        ResourcesSingleton<SaveDataManager>.Instance.InitializeData();
        PlayerPrefs.Save();
    }

    public void ResetLogin() {
        Singleton<GameSparksManager>.Instance.ResetAuthentication();
    }

    public void ToggleMusic() {}

    public void ToggleCredits() {}

    public void ToggleQuality() {}

    public void RateGame() {}

    public void OnFacebookPressed() {}

    public void OnTwitterPressed() {}

    public void OnInstagramPressed() {}
    
    public void OnWorldIndexDirection(int direction) {
        WorldSelectManager.MINIMUM_WORLD_UNLOCK_VALUE += direction;
        // Kept between 0 and the number of worlds. With 3 worlds the top value 3 already opens
        // worlds 0 to 2, since the world screen unlocks indexes up to and including this value.
        WorldSelectManager.MINIMUM_WORLD_UNLOCK_VALUE = Mathf.Clamp(WorldSelectManager.MINIMUM_WORLD_UNLOCK_VALUE, 0, ResourcesSingleton<SaveDataManager>.Instance.GetNumberOfWorlds());
        debugWorldIndexUI.text = WorldSelectManager.MINIMUM_WORLD_UNLOCK_VALUE.ToString();
    }

    public void OnLevelIndexDirection(int direction) {
        LevelSelectManager.MINIMUM_LEVEL_UNLOCK_VALUE += direction;
        // Only the lower end is limited; levels below this index are shown unlocked.
        LevelSelectManager.MINIMUM_LEVEL_UNLOCK_VALUE = Mathf.Clamp(LevelSelectManager.MINIMUM_LEVEL_UNLOCK_VALUE, 0, int.MaxValue);
        debugLevelIndexUI.text = LevelSelectManager.MINIMUM_LEVEL_UNLOCK_VALUE.ToString();
    }

    public void ToggleMelodyOne()
    {
        melodyOneText.text = SetBool("MELODY_ONE_ENABLED") ? "On" : "Off";
    }

    public void ToggleMelodyTwo()
    {
        melodyTwoText.text = SetBool("MELODY_TWO_ENABLED") ? "On" : "Off";
    }

    public void ToggleKick()
    {
        kickText.text = SetBool("KICK_DRUM_ENABLED") ? "On" : "Off";
    }

    public void ToggleSnare()
    {
        snareText.text = SetBool("SNARE_ENABLED") ? "On" : "Off"; 
    }

    public void ToggleHiHat()
    {
        hiHatText.text = SetBool("HI_HAT_ENABLED") ? "On" : "Off";
    }

    public void ToggleCoinSoundEffects()
    {
        coinSoundEffectsText.text = SetBool("COIN_SFX_ENABLED") ? "On" : "Off";
    }

    private bool SetBool (string playerPrefsKey)
    {
        // A key that was never set reads as true, so the first toggle stores false and shows
        // "Off".
        var shouldBeEnabled = !PlayerPrefsX.GetBool(playerPrefsKey, true);
        PlayerPrefsX.SetBool(playerPrefsKey, shouldBeEnabled);
        PlayerPrefs.Save();
        return shouldBeEnabled;
    }

}
