/*
 * Edits a level held as one flat int array, shown as wedge objects that GenerateLevel builds for
 * layers 2 to 25. SetWedge changes a wedge cell: it updates the array and the wedge's material,
 * applies the coin limit and takes an undo snapshot. Loading, clearing and undo all pass through
 * it. Other slots of the same array hold settings such as background colour, taps and time
 * targets, daily-challenge options and recorded solutions, which UI handlers write directly.
 * Saving goes through SaveLevelToArray, which removes the world's current rotation from the wedge
 * data.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using System.IO;
using UnityEngine;
using System;
using TMPro;

public class LevelEditorLevelGenerator : SceneSingleton<LevelEditorLevelGenerator>
{
    #region Fields - Serializable
    [SerializeField] GameObject[] blocks;
    [SerializeField] Material[] blockMats;
    [SerializeField] GameObject[] wedgeArray;
    /// <summary>
    /// Static, so other scripts read the same level data; wedge cells hold a material index that
    /// also selects from blockMats.
    /// </summary>
    public static int[] levelArray; //main array for level data
    /// <summary>
    /// Snapshots are trimmed once the list reaches this count, so at most undoCount - 1 are kept:
    /// four with the default of 5.
    /// </summary>
    [SerializeField] int undoCount = 5;
    [SerializeField] Button undoButton;

    [Header("Admin Elements")]
    [SerializeField] Text adminWorldHeadingText;
    [SerializeField] Text adminLevelHeadingText;
    [SerializeField] Text taps_Text;
    [SerializeField] Text time_Text;
    [SerializeField] Text daily_option_number_text;
    [SerializeField] Text daily_challenge_type_text;
    [SerializeField] Text daily_challenge_condition_text;
    [SerializeField] Text daily_challenge_target_text;
    [SerializeField] Text challenge_mode_state;
    #endregion

    #region Fields - Non Serializable

    int worldIndex;
    int levelIndex;
    List<int[]> previousArrays = new List<int[]>();
    /// <summary>
    /// Starts true, so edits made before OnNewBlocksToBePlaced take no snapshot; it is set false so
    /// the next real change stores one, then true again.
    /// </summary>
    bool firstChangeOccured = true;


    [Header("Player Elements")]
    [SerializeField] TextMeshProUGUI levelHeadingText;
    public string currentLevelName;
    /// <summary>
    /// Coins a non-admin may still place; placing a coin spends one and overwriting a coin refunds
    /// one.
    /// </summary>
    int coinCount = 20;
    bool cointLimitOn;
    int current_taps_target;
    int current_time_target;
    public int daily_challenge_option;
    int daily_challenge_type;
    int daily_challenge_condition;
    int daily_challenge_target;
    /// <summary>
    /// 0, 3 or 6 for challenge options 0, 1 and 2: each option owns three consecutive slots
    /// starting at 16 + offset.
    /// </summary>
    int daily_option_offset;//offset from top 25 level array indexs
    #endregion

    #region Unity API
    [SerializeField] Text coinLimitTextMesh;

    /// <summary>
    /// Builds the wedges before anything reads wedgeArray, restores the last edited world and level
    /// indices, and reloads a temporary save if one exists. The world is shown one-based, so index
    /// 0 displays 1.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        GenerateLevel();
        levelIndex = PlayerPrefs.GetInt("LAST_EDITED_LEVEL", 0);
        worldIndex = PlayerPrefs.GetInt("LAST_EDITED_WORLD", 0);
        adminLevelHeadingText.text = levelIndex.ToString();
        adminWorldHeadingText.text = (worldIndex + 1).ToString();
        if (PlayerPrefs.HasKey("LEVEL_EDITOR_TEMP_SAVE"))
            UpdateLevelFromArray(PlayerPrefsX.GetIntArray("LEVEL_EDITOR_TEMP_SAVE"));

        daily_option_number_text.text = "0";
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }
    #endregion Unity API

    #region Event Handlers
    public void GenerateLevel()
    {
        float rotationOfSegment = 0.0f;
        int numberOfSegments = 0;
        int wedgesInThisLayerCount = 0;
        //create a layer of "segments" hosting the wedges
        int currentWedgeIndex = Utilities.GetNumberOfSegmentsInLayer(0) * 2;
        wedgeArray = new GameObject[GlobalSettings.main_array_length];
        levelArray = new int[wedgeArray.Length];

        for (int layer = 2; layer < 26; layer++)
        {
            rotationOfSegment = Utilities.GetRotationOfSegmentInLayer(layer);
            numberOfSegments = Utilities.GetNumberOfSegmentsInLayer(layer);

            for (int wedge = 0; wedge < numberOfSegments; wedge++)
            {
                // blocks is indexed by layer, so it needs an entry for every layer up to 25.
                GameObject wedgeGameObject = Instantiate(blocks[layer], Vector3.zero, Quaternion.Euler(0, 90, 90));
                wedgeGameObject.name = "Wedge: " + wedgesInThisLayerCount + "Layer: " + layer + "Array: " + currentWedgeIndex;

                Renderer wedgeRenderer = wedgeGameObject.GetComponent<Renderer>();
                wedgeRenderer.sharedMaterial = blockMats[0];

                wedgeArray[currentWedgeIndex] = wedgeGameObject;


                //change wedge/segment to new index in wedgeArray
                wedgesInThisLayerCount++;
                SetTransformRotation(wedgeGameObject.transform, wedge, rotationOfSegment);

                currentWedgeIndex++;
            }
        }
    }
    #endregion Event Handlers

    /// <summary>
    /// Arms the undo snapshot for the next change; OnBlockPlacementFinished disarms it.
    /// </summary>
    public void OnNewBlocksToBePlaced()
    {
        firstChangeOccured = false;
    }

    public void select_background_colour(int back_colour_index)
    {
        // Slot 32 holds the background colour index.
        levelArray[32] = back_colour_index;
    }

    public void define_taps_target(int direction)
    {
        current_taps_target += direction;
        // Slot 34 holds the taps target; the value is not bounded here.
        levelArray[34] = current_taps_target;
        print("levelArray[34] TAPS =" + levelArray[34]);
        taps_Text.text = levelArray[34].ToString();
    }

    public void define_time_target(int direction)
    {
        current_time_target += direction;
        // Slot 35 holds the time target.
        levelArray[35] = current_time_target;
        print("levelArray[35] TIME =" + levelArray[35]);
        time_Text.text = levelArray[35].ToString();
    }

    public int get_challenge_option()
    {
        return daily_challenge_option;
    }

    public void select_daily_challenge_option(int direction)
    {
        daily_challenge_option += direction;
        daily_option_number_text.text = string.Empty + daily_challenge_option;
        // Options other than 0 to 2 keep the previous offset.
        if (daily_challenge_option == 0) { daily_option_offset = 0; }
        if (daily_challenge_option == 1) { daily_option_offset = 3; }
        if (daily_challenge_option == 2) { daily_option_offset = 6; }
        show_daily_challenge_type();
        show_daily_challenge_bits();
        show_daily_challenge_target();
    }

    public void select_daily_challenge_type(int direction)
    {
        daily_challenge_type += direction;

        // Stored as index + 1 so that 0 means no challenge type; e.g. type index 1 is stored as 2
        // and shown as "time".
        levelArray[16 + daily_option_offset] = daily_challenge_type + 1;
        
        show_daily_challenge_type();
    }

    public void clear_this_challenge_option()
    {
        // Clears only the type slot of the current option; its condition and target slots keep
        // their values.
        levelArray[16 + daily_option_offset] = 0;
    }

    /// <summary>
    /// Maps the stored type back to its index and label; a stored 0, or any value outside 1 to 3,
    /// leaves both unchanged.
    /// </summary>
    public void show_daily_challenge_type()
    { 
        if (levelArray[16 + daily_option_offset] == 1)
        {
            daily_challenge_type_text.text = "taps";
            daily_challenge_type = 0;
        }
        if (levelArray[16 + daily_option_offset] == 2)
        {
            daily_challenge_type_text.text = "time";
            daily_challenge_type = 1;
        }
        if (levelArray[16 + daily_option_offset] == 3)
        {
            daily_challenge_type_text.text = "bits";
            daily_challenge_type = 2;
        }
    }

    public void select_daily_challenge_bits(int direction)
    {
        daily_challenge_condition += direction;

        // Uses the same index + 1 encoding as the type, in the option's second slot.
        levelArray[17 + daily_option_offset] = daily_challenge_condition + 1;

        show_daily_challenge_bits();
    }

    public void show_daily_challenge_bits()
    {
        if (levelArray[17 + daily_option_offset] == 1)
        {
            daily_challenge_condition_text.text = "1 x bits";
            daily_challenge_condition = 0;
        }
        if (levelArray[17 + daily_option_offset] == 2)
        {
            daily_challenge_condition_text.text = "0.75 x bits";
            daily_challenge_condition = 1;
        }
        if (levelArray[17 + daily_option_offset] == 3)
        {
            daily_challenge_condition_text.text = "0.5 x bits";
            daily_challenge_condition = 2;
        }
        if (levelArray[17 + daily_option_offset] == 4)
        {
            daily_challenge_condition_text.text = "0.2 x bits";
            daily_challenge_condition = 3;
        }
    }

    public void select_daily_challenge_target(int direction)
    {
        daily_challenge_target += direction;
        // Third slot of the option; stored values 1 to 8 map to the labels in
        // show_daily_challenge_target.
        levelArray[18 + daily_option_offset] = daily_challenge_target + 1;
        show_daily_challenge_target();
    }

    public void show_daily_challenge_target()
    {
        if (levelArray[18 + daily_option_offset] == 1)
        {
            daily_challenge_target_text.text = "perfect";
            daily_challenge_target = 0;
        }
        if (levelArray[18 + daily_option_offset] == 2)
        {
            daily_challenge_target_text.text = "x 1.1";
            daily_challenge_target = 1;
        }
        if (levelArray[18 + daily_option_offset] == 3)
        {
            daily_challenge_target_text.text = "x 1.25";
            daily_challenge_target = 2;
        }
        if (levelArray[18 + daily_option_offset] == 4)
        {
            daily_challenge_target_text.text = "x 1.5";
            daily_challenge_target = 3;
        }
        if (levelArray[18 + daily_option_offset] == 5)
        {
            daily_challenge_target_text.text = "x 0.8";
            daily_challenge_target = 4;
        }
        if (levelArray[18 + daily_option_offset] == 6)
        {
            daily_challenge_target_text.text = "x 0.6";
            daily_challenge_target = 5;
        }
        if (levelArray[18 + daily_option_offset] == 7)
        {
            daily_challenge_target_text.text = "x 0.4";
            daily_challenge_target = 6;
        }
        if (levelArray[18 + daily_option_offset] == 8)
        {
            daily_challenge_target_text.text = "x 0.9";
            daily_challenge_target = 7;
        }
    }

    public void make_challenge_mode()
    {
    }

    public void make_array_targets(int target_type,int target_int,float target_float)
    {
        // Time is stored as hundredths in an int: 8.88 becomes 888.
        int eight_eight = Mathf.RoundToInt(target_float * 100);
        print("TARGET TIME IN EDITOR" + eight_eight);

        

        // Type 1 writes the taps target to slot 34 and type 2 writes the scaled time to slot 35;
        // any other type writes nothing.
        if (target_type == 1)
        {

            levelArray[34] = target_int;
        }
        if (target_type == 2)
        {

            levelArray[35] = eight_eight;
        }
        if (eight_eight == 0){ eight_eight = 1; }
    }

   public void add_solutions_to_array_taps()
    {
        print("added solution taps to array");

        // Copies the recorded solution into the slots starting at 1100; the time variant writes
        // the same recorded array starting at 1300.
        for (int i = 0; i < Solution_Manager.live_taps_recorded_.Length; i++)
        {
            levelArray[1100 + i] = Solution_Manager.live_taps_recorded_[i];
        }
    }

    public void add_solutions_to_array_time()
    {
        print("added solution time to array");

        for (int i = 0; i < Solution_Manager.live_taps_recorded_.Length; i++)
        {
            levelArray[1300 + i] = Solution_Manager.live_taps_recorded_[i];
        }
    }

    public void solution_is_the_same(bool same)
    {
        if(same == true)
        {
            // Slot 1099 holds 55555 as a marker when the solution is the same, and 0 otherwise.
            levelArray[1099] = 55555;
        }
        if (same == false)
        {
            levelArray[1099] = 0;
        }
    }

    #region Public Methods


    public void SetWedge(int materialIndex, int arrayIndex)
    {
        // Raised on every call, including calls that change nothing.
        EventsManager.Raise(new OnLevelChangedEvent());
        // Only real changes continue: the index must be valid, the slot must have a wedge, and the
        // value must differ from the current one.
        if (arrayIndex != -1 && arrayIndex < levelArray.Length && wedgeArray[arrayIndex] != null && levelArray[arrayIndex] != materialIndex)
        {
            if (materialIndex != (int)CELL_ID.NONE)
            {
                ResourcesSingleton<SaveDataManager>.Instance.num_segments_drawn_add_one();
                SceneSingleton<POP_UP_generic>.Instance.destroy_editor_menu_text();
                SceneSingleton<POP_UP_generic>.Instance.destroy_editor_pallette_text();
            }

            // Takes one snapshot of the array as it was before the first change of a placement;
            // later changes in the same placement skip this.
            if (!firstChangeOccured)
            {
                int[] previousArray = new int[levelArray.Length]; ;
                levelArray.CopyTo(previousArray, 0);
                previousArrays.Add(previousArray);
                // Drops the oldest snapshot to keep the list under undoCount.
                if (previousArrays.Count >= undoCount)
                {
                    previousArrays.RemoveAt(0);
                }
                firstChangeOccured = true;
                undoButton.interactable = true;
            }

            // A non-admin coin placement spends from coinCount; with no coins left, the cell stays
            // as it was.
            if (materialIndex == (int)CELL_ID.COIN && !GlobalSettings.IS_ADMIN)
            {
                if (coinCount > 0)
                {
                    levelArray[arrayIndex] = materialIndex;
                    Renderer wedgeRenderer = wedgeArray[arrayIndex].GetComponent<Renderer>();
                    wedgeRenderer.sharedMaterial = blockMats[materialIndex];
                    coinCount--;
                   
                }
            }
            else
            {
                // Overwriting a coin refunds it; the new material also indexes blockMats, so
                // values must be valid material indices.
                if (!GlobalSettings.IS_ADMIN && levelArray[arrayIndex] == (int)CELL_ID.COIN)
                    coinCount++;
                Renderer wedgeRenderer = wedgeArray[arrayIndex].GetComponent<Renderer>();
                wedgeRenderer.sharedMaterial = blockMats[materialIndex];
                levelArray[arrayIndex] = materialIndex;
            }
            SceneSingleton<POP_UP_generic>.Instance.update_coins_left(coinCount);
        }
    }

    public void OnBlockPlacementFinished()
    {
        firstChangeOccured = true;
    }

    public void RotateWorld(int direction, float degreesToRotateBy)
    {
        print("2 rotate world");
        EventsManager.Raise(new OnLevelChangedEvent());
        // Rotates about z; SaveLevelToArray reads this rotation to undo it.
        transform.Rotate(new Vector3(0,0,degreesToRotateBy * direction));
    }
    #endregion Public Methods

    #region Private Methods
    void SetTransformRotation(Transform newObject, int segmentNumber, float offsetAngle)
    {
        // Each wedge is turned by its segment number times the layer's segment angle, e.g. segment
        // 3 at 15 degrees gets 90 + 45 = 135.
        newObject.transform.rotation = Quaternion.Euler(90 + segmentNumber * offsetAngle, 90, 90);
        newObject.transform.parent = this.transform;
    }

    /// <summary>
    /// Clears every wedge, then replays the given array through SetWedge. It also copies each value
    /// directly, which fills the slots that have no wedge and are skipped by SetWedge. The taps and
    /// time targets are read back so the adjust buttons continue from the loaded values. Undo
    /// passes resetRotation as false to keep the current world rotation.
    /// </summary>
    void UpdateLevelFromArray(int[] lvlArray, bool resetRotation = true)
    {
        ClearLevel();
        levelArray[32] = lvlArray[32];
        levelArray[33] = lvlArray[33];
        levelArray[34] = lvlArray[34];
        levelArray[35] = lvlArray[35];
        current_taps_target = lvlArray[34];
        current_time_target = lvlArray[35];
        if (resetRotation)
        {
            transform.localRotation = Quaternion.Euler(Vector3.zero);
        }
        for (int index = 0; index < lvlArray.Length; index++)
        {
            CELL_ID material = (CELL_ID)lvlArray[index];
            SetWedge((int)material, index);
            levelArray[index] = lvlArray[index];
        }
    }

    public void ClearLevel()
    {
        levelArray[32] = 0;
        for (int index = 0; index < levelArray.Length; index++)
        {
            // Sets each wedge cell to 0; slots without a wedge are untouched, apart from slot 32
            // above.
            SetWedge(0, index);
        }
    }

    private string levelToString(int[] level)
    {
        // Comma-separated with no trailing comma: {3, 0, 7} gives "3,0,7".
        string result = string.Empty;
        foreach (int number in level)
        {
            result += number.ToString() + ",";
        }
        result = result.TrimEnd(',');
        return result;
    }

    public void OnUndoClicked()
    {
        {
            // Undo is ignored while a tutorial is active.
            if (!TUTORIALS.tutorial_active)
            {
                if (previousArrays.Count > 0)
                {
                    // Restores the newest snapshot, then removes it; the button stays enabled only
                    // while snapshots remain.
                    UpdateLevelFromArray(previousArrays[previousArrays.Count - 1], false);
                    previousArrays.RemoveAt(previousArrays.Count - 1);
                }
                undoButton.interactable = previousArrays.Count > 0;
            }
        }
    }
    #endregion Private Methods




    #region ADMIN ELEMENTS
    public void SaveLevelForTesting()
    {
        ResourcesSingleton<SaveDataManager>.Instance.num_editor_play_button_pressed_add_one();
        StreamWriter stream = null;
        Debug.Log("Path: " + Application.persistentDataPath + "/Test.txt");
        // Overwrites Test.txt in the persistent data path each time.
        stream = new StreamWriter(Application.persistentDataPath + "/Test.txt");
        stream.WriteLine(levelToString(SaveLevelToArray()));
        stream.Close();
    }

    void LoadLevelFromText(string text)
    {
        if (!string.IsNullOrEmpty(text))
        {
           
            string[] intArrayText = text.Split(',');

            // int.Parse throws on any element that is not a number, such as an empty entry.
            int[] result = Array.ConvertAll(intArrayText, int.Parse);
            // Loaded levels start with an empty undo history.
            previousArrays.Clear();
            undoButton.interactable = false;
            UpdateLevelFromArray(result);
        }
    }

    /// <summary>
    /// Saves the wedge data as if the world had not been rotated. For layers 2 and up, a rotation
    /// of z degrees shifts each slot by floor(z / segment angle). With 12 segments of 30 degrees
    /// and z = 65, the offset is 2, so saved slot 0 takes current slot 2 and saved slot 11 takes
    /// slot 1. Layers 0 and 1 are copied unshifted.
    /// </summary>
    public int[] SaveLevelToArray() //from world orientation to local orientation
    {
        int[] levelToSave = new int[levelArray.Length];

        int finalArrayIndex = 0;
        for (int layer = 0; layer < 26; layer++)
        {
            int NoS = Utilities.GetNumberOfSegmentsInLayer(layer);
            float RoS = Utilities.GetRotationOfSegmentInLayer(layer);

            int firstWedgeOfLayer = finalArrayIndex;
            for (int index = 0; index < NoS; index++)
            {
                int rotationOffset = Mathf.FloorToInt((transform.rotation.eulerAngles.z / RoS));
                if (layer < 2)
                {
                    rotationOffset = 0;
                }
                levelToSave[finalArrayIndex] = levelArray[firstWedgeOfLayer + ((index + rotationOffset) % NoS)];

                finalArrayIndex++;
            }
        }

        // Past the layers, only the solution block from 1100 (twice the recorded length) and the
        // marker in 1099 are copied; every other slot is saved as 0.
        for(int sol_index = 0; sol_index < Solution_Manager.live_taps_recorded_.Length * 2; sol_index ++)
        {
            levelToSave[1100 + sol_index] = levelArray[1100 + sol_index];
        }
        levelToSave[1099] = levelArray[1099];

        return levelToSave;
    }

    public void SaveLevelToDiskAdmin()
    {
        StreamWriter stream = null;
        // Named by level index only, e.g. level 7 writes 7.txt; the world index is not part of the
        // name.
        stream = new StreamWriter(Application.persistentDataPath + "/" + levelIndex.ToString() + ".txt");
        stream.WriteLine(levelToString(SaveLevelToArray()));
        stream.Close();
    }

    public void OnChangeWorldIndexButtonPressed(int direction)
    {
        worldIndex += direction;
        // Negative indices down to -3 are special entries shown by name; e.g. moving down from 0
        // gives -1, shown as "unassigned".
        worldIndex = Mathf.Clamp(worldIndex, -3,ResourcesSingleton<SaveDataManager>.Instance.GetNumberOfWorlds() - 1);
        // Saved at once so that Awake restores it next time.
        PlayerPrefs.SetInt("LAST_EDITED_WORLD", worldIndex);
        PlayerPrefs.Save();
        adminWorldHeadingText.text = (worldIndex + 1).ToString();
        if(worldIndex == -1) { adminWorldHeadingText.text = "unassigned"; }
        if (worldIndex == -2) { adminWorldHeadingText.text = "daily"; }
        if (worldIndex == -3) { adminWorldHeadingText.text = "RESERVE"; }
    }
    public void OnChangeLevelIndexButtonPressed(int direction)
    {
        levelIndex += direction;
        // The level index never goes below 0.
        levelIndex = Mathf.Clamp(levelIndex, 0, int.MaxValue);
        PlayerPrefs.SetInt("LAST_EDITED_LEVEL", levelIndex);
        PlayerPrefs.Save();
        adminLevelHeadingText.text = levelIndex.ToString();
    }

    public void LoadLevelFromFileAdmin()
    {
        TextAsset levelFile = null;
        levelFile = ResourcesSingleton<SaveDataManager>.Instance.GetFileForLevel(worldIndex, levelIndex);
        print("txt file details = " + levelFile);
        print("worldIndexs = " + worldIndex);
        print("levelIndex = " + levelIndex);
        // A missing file loads nothing, but the challenge labels are still refreshed from the
        // current array.
        if (levelFile != null)
        {
            LoadLevelFromText(levelFile.text);
        }
        show_daily_challenge_type();
        show_daily_challenge_bits();
        show_daily_challenge_target();
    }
    #endregion

    #region Player Elements
    /// <summary>
    /// Saves the rotation-normalised array under the current level name into the given slot.
    /// </summary>
    public void SaveLevelPlayer(int slotNumber)
    {
        //create level entry
        IndividualUserGeneratedLevelEntry levelEntry = new IndividualUserGeneratedLevelEntry(currentLevelName, SaveLevelToArray());
        //send save command to save manager with level entry and slot number
        ResourcesSingleton<SaveDataManager>.Instance.SaveUserLevelToSlot(slotNumber, levelEntry);
    }

    public void LoadDownloadedLevel(string file, string levelName)
    {
        SceneSingleton<Text_level_name>.Instance.update_lv_name(levelName);
        currentLevelName = levelName;
        LoadLevelFromText(file);
    }

    public void LoadLevelPlayer(int slotNumber)
    {
        //get saved level from save slot index from the save manager,
        IndividualUserGeneratedLevelEntry savedLevel = ResourcesSingleton<SaveDataManager>.Instance.LoadUserLevelFromSlot(slotNumber);

        // An empty slot returns null, and nothing changes.
        if (savedLevel != null)
        {
            SceneSingleton<Text_level_name>.Instance.update_lv_name(savedLevel.levelName);
            currentLevelName = savedLevel.levelName;
            int[] lvlArrays = savedLevel.levelArray;

            print("CHECKING LOADED INT");
            print("int 0 = " + lvlArrays[0]);
            print("int 32 = " + lvlArrays[32]);
            previousArrays.Clear();
            undoButton.interactable = false;
            UpdateLevelFromArray(lvlArrays);
        }
    }


    public void download_to_editor()
    {
        //should pull from array in download_online_to_editor.cs
        for(int i =0; i < download_online_to_editor.level_array_online.Length; i ++)
        {
            // Goes through SetWedge, so only slots that have a wedge are changed.
            SetWedge(download_online_to_editor.level_array_online[i],i);
        }
    }


    /// <summary>
    /// Builds a fresh entry from the current name and the rotation-normalised array.
    /// </summary>
    public IndividualUserGeneratedLevelEntry GetCurrentLevel()
    {
        return new IndividualUserGeneratedLevelEntry(currentLevelName, SaveLevelToArray());
    }



    public void SetCurrentLevelName(string levelName)
    {
        SceneSingleton<Text_level_name>.Instance.update_lv_name(levelName);
        currentLevelName = levelName;
        print("level editor worked");
    }






    #endregion
}

/// <summary>
/// Raised by SetWedge and RotateWorld whenever the editor is touched.
/// </summary>
public class OnLevelChangedEvent : GameEvent
{ }

/// <summary>
/// A plain holder that pairs a level name with its array.
/// </summary>
public class LevelEditorObject
{
    public string levelName;
    public int[] levelArray;
}
