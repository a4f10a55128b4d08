/*
 * Builds a playable level from a comma-separated list of integers. The list can come from a level
 * resource, a daily resource, a Test.txt file in the persistent data path, PlayerPrefs or a given
 * TextAsset. GenerateLevelPlatforms creates one block prefab per non-empty, non-coin cell, and
 * GenerateLevelCoins creates coin prefabs, both parented under LevelSchematicManager's transform.
 * Each public platform and coin method loads and parses its source separately, so a mode's pair of
 * calls reads the same data twice. Platform generation also publishes header values (background
 * colour, taps and time targets, solution data) to static fields and other managers. It then
 * creates a start marker that Update scales in and out frame by frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Parses a level from a string array and instantiates the relevant block prefabs, to generate a level.
/// </summary>
public class LevelGenerator : SceneSingleton<LevelGenerator>
{
    /// <summary>
    /// Indexed by layer number, and GenerateLevelPlatforms reads entries 2 through 26, so it needs
    /// at least 27 prefabs.
    /// </summary>
    [SerializeField]
    private GameObject[] blocks;
    [SerializeField]
    private GameObject coinPrefab;
    [SerializeField]
    private Sprite emptyFieldSprite;
    [SerializeField]
    private EmptySpace emptySpacePrefab;
    /// <summary>
    /// Allocated with one slot per padded cell and handed to LevelSchematicManager as its debug
    /// array; that manager's ActivateEmptySpace skips null entries.
    /// </summary>
    private EmptySpace[] objectIndexArray;
    public static int back_colour;
    public static int current_taps_target;
    /// <summary>
    /// Stored in the level data in hundredths, so a stored 1250 becomes 12.5.
    /// </summary>
    public static float current_time_target;
    private float current_time_target_temp_holder;
    public static bool same_solutions;
    private int current_world;
    /// <summary>
    /// Z position given to every block and coin instance; change_z_instantiate_pos sets it before
    /// each generation pass.
    /// </summary>
    public static float block_start_z;
    public GameObject start_marker;
    public GameObject marker_parent;
    private GameObject marker_1;
    private GameObject marker_2;
    public GameObject level_number;
    public GameObject level_number_parent;
    private GameObject this_level_number;
    private float marker_scale_x_start = 3.0f;
    private float marker_scale_x = 3.0f;
    private float marker_scale_y_start = 1.8f;
    private float marker_scale_y = 1.8f;
    private bool hide_start_marker_now;
    private bool show_start_marker_now;
    private float marker_scale_start = 1.0f;
    /// <summary>
    /// Current marker size animated by Update: it shrinks toward zero when hiding and grows toward
    /// marker_scale_start when showing.
    /// </summary>
    private float marker_scale = 1.0f;
    private int highest_layer_with_platform;
    /// <summary>
    /// Set to the last layer in which a block was placed; it is static and is only written when a
    /// block is created, so a level with no blocks keeps the earlier value.
    /// </summary>
    public static int MAX_LAYER_FOR_LEVEL = -1;
    /// <summary>
    /// Counts Update frames up to 100; showing the marker waits until it passes 30.
    /// </summary>
    private int start_marker_delay_timer;

    #region Instantiation Methods

    /// <summary>
    /// Each of the three modes sets -30; any other mode value leaves block_start_z unchanged.
    /// </summary>
    private void change_z_instantiate_pos()
    {
        if (GameManager.GAME_MODE == GameManager.GAMEMODE.OFFLINE)
        {
            block_start_z = -30.0f;
        }
        if (GameManager.GAME_MODE == GameManager.GAMEMODE.ONLINE)
        {
            block_start_z = -30.0f;

        }
        if (GameManager.GAME_MODE == GameManager.GAMEMODE.LEVEL_EDITOR)
        {
            block_start_z = -30.0f;
        }
    }

    private int[] LoadArrayOffline()
    {
        TextAsset dataToLoad = ResourcesSingleton<SaveDataManager>.Instance.GetLevelData();
        return LoadArrayFromText(dataToLoad.text);
    }

    private int[] LoadDailyArrayOffline()
    {
        TextAsset dataToLoad = ResourcesSingleton<SaveDataManager>.Instance.GetDailyLevelData();
        return LoadArrayFromText(dataToLoad.text);
    }

    /// <summary>
    /// StreamReader throws if Test.txt does not exist in the persistent data path.
    /// </summary>
    public int[] LoadArrayFromEditor()
    {
        var levelFile = Application.persistentDataPath + "/Test.txt";
        Debug.Log("Path: " + levelFile);
        var sr = new System.IO.StreamReader(levelFile);
        var fileContents = sr.ReadToEnd();
        sr.Close();
        return LoadArrayFromText(fileContents);
    }

    private int[] LoadOnlineArray()
    {
        print("TRIED TO LOAD ONLINE LEVEL ");
        return LoadArrayFromText(PlayerPrefs.GetString("ONLINE_LEVEL_KEY"));
    }

    /// <summary>
    /// Every comma-separated token must parse as an int, or int.Parse throws a FormatException for
    /// the whole level. For example, "0,3,1" yields [0, 3, 1], while "0,3,,1" throws on the empty
    /// token.
    /// </summary>
    private int[] LoadArrayFromText(string text)
    {
        string[] levelStringArray = text.Split(',');

        return Array.ConvertAll(levelStringArray, int.Parse);
    }
    #endregion

    #region Generation Methods


    public void GenerateLevelEditorPlatforms()
    {
        int[] levelArray = LoadArrayFromEditor();

        GenerateLevelPlatforms(levelArray);

       
        // Index 16 of the editor data marks a daily level, which needs the daily manager's text
        // and description set up.
        if(levelArray[16] > 0) // checking the if the level is a daily level, some of these set ups requre its respective manager
        {
            DAILY_challenges.daily_challenge_gamemode = true;
            
            SceneSingleton<DAILY_challenges>.Instance.set_daily_text_editor();
            SceneSingleton<DAILY_challenges>.Instance.get_level_description();
        }
       
    }

    public Coin[] GenerateLevelEditorCoins()
    {
        int[] levelArray = LoadArrayFromEditor();

        return GenerateLevelCoins(levelArray);
    }

    public void GenerateLevelPlatformsOffline()
    {
        int[] levelArray = LoadArrayOffline();
        // The normal level is always loaded first and is then replaced when daily mode is on.
        if (DAILY_challenges.daily_challenge_gamemode)
        {
            levelArray = LoadDailyArrayOffline();
        }

        GenerateLevelPlatforms(levelArray);
    }

    public Coin[] GenerateLevelCoinsOffline()
    {
        int[] levelArray = LoadArrayOffline();

        if(DAILY_challenges.daily_challenge_gamemode)
        {
              levelArray = LoadDailyArrayOffline();
        }

        return GenerateLevelCoins(levelArray);
    }

    public void GenerateLevelPlatformsOnline()
    {
        int[] levelArray = LoadOnlineArray();

        GenerateLevelPlatforms(levelArray);
    }

    public Coin[] GenerateLevelCoinsOnline()
    {
        int[] levelArray = LoadOnlineArray();

        return GenerateLevelCoins(levelArray);
    }

    public void GenerateLevelPlatformsFromData(TextAsset text)
    {
        int[] levelArray = LoadArrayFromText(text.text);

        GenerateLevelPlatforms(levelArray);
    }

    public void GenerateLevelCoinsFromData(TextAsset text)
    {
        int[] levelArray = LoadArrayFromText(text.text);

        // The returned coin array is discarded here.
        GenerateLevelCoins(levelArray);
    }

    #endregion

    #region Individual Generation Methods
    private void GenerateLevelPlatforms(int[] levelArray)
    {
        change_z_instantiate_pos();

        SceneSingleton<level_complete_analysis>.Instance.reset_level_analysis_death(); // resetting the analysis system for num deaths

        // Arrays longer than 1050 carry a solution block: 55555 at index 1099 sets same_solutions,
        // index 1100 above zero marks a solution as present, taps start at 1100 and times at 1300.
        if (levelArray.Length > 1050 && levelArray[1099] == 55555) // checking if the solutions are the same
        {
            same_solutions = true;
        }
        else
        {
            same_solutions = false;
        }

        if (levelArray.Length > 1050)
        {
            if (levelArray[1100] > 0) // checking if the level has a solution 
            {
                Solution_Manager.solution_available = true; // store the level data in the solutions manager class for easy access

            }
            else
            {
                Solution_Manager.solution_available = false;
                SceneSingleton<PauseManager>.Instance.hide_solutions();
            }
        }
        else
        {
            Solution_Manager.solution_available = false;
            SceneSingleton<PauseManager>.Instance.hide_solutions();
        }

        // When no solution is available nothing is copied, so the solution arrays keep whatever
        // they held before.
        for(int i = 0; i < Solution_Manager.live_taps_recorded_.Length; i ++) // filling out the taps and time for solutions from the array
        {

            if(Solution_Manager.solution_available)
            {
                Solution_Manager.solution_array_taps_[i] = levelArray[1100 + i];
                Solution_Manager.solution_array_time_[i] = levelArray[1300 + i];
            }
        }

        current_world = ResourcesSingleton<SaveDataManager>.Instance.currentWorldIndex;

        back_colour = levelArray[32]; // get the background colour
        current_taps_target = levelArray[34]; // level taps target
        current_time_target_temp_holder = levelArray[35]; // time target
        current_time_target = current_time_target_temp_holder / 100.0f;


        float rotationOfSegmentInLayer = 0;
        int numSegmentsInLayer = 0;

        int numBlockInstantiations = 0;
        // Despite its name, this is the running index into the level array for every cell. It
        // starts at 64 so the header cells below it (such as 16, 32, 34 and 35) are never read as
        // blocks. For example, layer 2, segment 0 reads index 64.
        int numBlocksInSmallestLayer = 64;
        int[] offSetalBlocksinSmallestLayer = new int[64];
        // For example, a 1500-entry level becomes 1564 entries, with zeros at 1500 to 1563.
        int[] levelArrayWithSmallOffset = new int[levelArray.Length + offSetalBlocksinSmallestLayer.Length];
        levelArray.CopyTo(levelArrayWithSmallOffset, 0);
        offSetalBlocksinSmallestLayer.CopyTo(levelArrayWithSmallOffset, levelArray.Length); // add a set of 64 blocks to the array (i.e. like having another layer of blocks passed for the program to generate). 
        // This is because the program is offset slightly, and although most code has a small offset added, then it *SHOULD* work, it doesn't, so doing this was just a quicker solution.

        objectIndexArray = new EmptySpace[levelArrayWithSmallOffset.Length];

        //Loop per layer!
        for (int i = 2; i < 27; i++)
        {
            // Layers 2 to 26 are generated here.
            rotationOfSegmentInLayer = Utilities.GetRotationOfSegmentInLayer(i);
            numSegmentsInLayer = Utilities.GetNumberOfSegmentsInLayer(i);

            //Instantiate blocks for each segment
            for (int j = 0; j < numSegmentsInLayer; j++)
            {
                CELL_ID cellID = (CELL_ID)levelArrayWithSmallOffset[numBlocksInSmallestLayer];
                int cellIDnum = levelArrayWithSmallOffset[numBlocksInSmallestLayer];

                // Coin cells are skipped because GenerateLevelCoins creates them separately.
                if (cellID != CELL_ID.NONE && cellID != CELL_ID.COIN)
                {
                    // Created at the origin and then rotated into its segment by
                    // SetTransformRotation, since the prefab for layer i already has that layer's
                    // radius.
                    GameObject block = GameObject.Instantiate(blocks[i], new Vector3(0, 0, block_start_z ), Quaternion.Euler(0, 90, 90));
                    block.name = "Wedge: " + numBlockInstantiations + "Layer: " + i + "Array: " + numBlocksInSmallestLayer;
                    numBlockInstantiations++;
                    highest_layer_with_platform = i;
                    int index_convert_temp = j;
                    // Segment indexes above 32 are halved: j = 33 gives 16 and j = 40 gives 20,
                    // while j = 32 stays 32.
                    if (j > 32)
                    {
                        index_convert_temp = (j / 2);
                    }
                    platform_controller pc = block.AddComponent<platform_controller>();

                    // The cell ID is shifted down by one, so ID 1 becomes type 0; the material
                    // lookup below uses the same shift.
                    pc.setup(index_convert_temp, numBlocksInSmallestLayer, (cellIDnum - 1), false);
                    if(cellID == CELL_ID.DEATH)
                    {
                        SceneSingleton<level_complete_analysis>.Instance.num_explodes_in_level();
                    }
                    // Colours are refreshed for every block when the Colours singleton exists;
                    // without it, blocks keep their prefab material.
                    if (SceneSingleton<Colours>.Instance != null)
                    {
                        SceneSingleton<Colours>.Instance.update_special_platform_colours(back_colour);
                        SceneSingleton<change_screenshot_text>.Instance.update_text_colours();
                        block.GetComponent<Renderer>().sharedMaterial = SceneSingleton<Colours>.Instance.blockMaterials[cellIDnum - 1];

                    }
                    SetTransformRotation(block.transform, j, rotationOfSegmentInLayer);

                    MAX_LAYER_FOR_LEVEL = i;
                }

                numBlocksInSmallestLayer++;
            }
        }
        // LevelSchematicManager keeps the padded array, which GetCellAtTargetIndex later reads by
        // cell index.
        SceneSingleton<LevelSchematicManager>.Instance.AssignLevel(levelArrayWithSmallOffset, objectIndexArray);
        // GenerateLevelCoins also turns the level by 180, so when both run for one level,
        // rotationValue ends where it started, modulo 360.
        SceneSingleton<LevelSchematicManager>.Instance.RotateTransformWithoutDeltaTime(180.0f);

        if (SceneSingleton<AudioInitialization>.Instance != null)
        {
            SceneSingleton<AudioInitialization>.Instance.OnLevelGenerated(levelArrayWithSmallOffset);
        }

        // The marker is created at zero scale; show_start_marker grows it later. Show, hide and
        // set_start_marker_to_zero all use marker_1, so they expect a level to have been generated
        // first.
        marker_1 = Instantiate(start_marker, new Vector3(0.1f, 24.0f, 0), Quaternion.Euler(0, 0, 0));


        marker_1.transform.SetParent(marker_parent.transform, false);
        marker_1.GetComponent<SpriteRenderer>().color = Colours.white;

        marker_1.transform.localScale = new Vector3(0.0f, 0.0f, 1.0f);
    }

    /// <summary>
    /// Unlike platform generation, this walks layers 0 to 25 over the unpadded array, starting from
    /// index 0.
    /// </summary>
    public Coin[] GenerateLevelCoins(int[] levelArray)
    {

        float rotationOfSegmentInLayer = 0;
        int numSegmentsInLayer = 0;
        int numBlockInstantiations = 0;
        int numBlocksInSmallestLayer = 0;
        change_z_instantiate_pos();

        List<Coin> coins = new List<Coin>();
        //Loop per layer!
        for (int i = 0; i < 26; i++)
        {
            rotationOfSegmentInLayer = Utilities.GetRotationOfSegmentInLayer(i);
            numSegmentsInLayer = Utilities.GetNumberOfSegmentsInLayer(i);

            //Instantiate blocks for each segment
            for (int j = 0; j < numSegmentsInLayer; j++)
            {
                CELL_ID cellID = (CELL_ID)levelArray[numBlocksInSmallestLayer];
                // For the first 64 indexes, the cell is taken from levelArray[0] instead, so the
                // header region produces coins only if index 0 holds a coin.
                if (numBlocksInSmallestLayer < 64)
                {
                    cellID = (CELL_ID)levelArray[0];
                }
                if (cellID == CELL_ID.COIN)
                {
                    // The coin sits at the centre of its segment, at radius i * 0.75 + 0.6. With a
                    // segment angle of 10 and j = 3, it is rotated by -35 degrees.
                    GameObject coin = GameObject.Instantiate(coinPrefab, Quaternion.Euler(0, 0, -(j * rotationOfSegmentInLayer + rotationOfSegmentInLayer / 2f)) * new Vector3(0, i * 0.75f + 0.6f, block_start_z), Quaternion.Euler(new Vector3(0, 0, -(j * rotationOfSegmentInLayer + rotationOfSegmentInLayer / 2f))));
                    int index_convert_temp = j;
                    if (j > 32)
                    {
                        index_convert_temp = j/2;
                    }
                    platform_controller pc = coin.GetComponent<platform_controller>();
                    // 500 is passed as the type in place of a block ID.
                    pc.setup(index_convert_temp, numBlocksInSmallestLayer, 500, false);
                    coin.GetComponent<Renderer>().sharedMaterial = SceneSingleton<Colours>.Instance.blockMaterials[6];

                    Coin newCoin = coin.GetComponent<Coin>();
                    // Records the cell index and the coin's final z angle.
                    newCoin.SetIndex(numBlocksInSmallestLayer, coin.transform.eulerAngles.z);

                    coins.Add(newCoin);
                    coin.name = "Coin: " + numBlockInstantiations++;
                    coin.transform.parent = LevelSchematicManager.Instance.transform;
                }

                numBlocksInSmallestLayer++;
            }
        }
        LevelSchematicManager.Instance.RotateTransformWithoutDeltaTime(180.0f);

        return coins.ToArray();
    }

    /// <summary>
    /// The x-axis angle grows with the segment: segment 4 with a 7.5-degree offset gives 120
    /// degrees.
    /// </summary>
    private void SetTransformRotation(Transform newObject, int segmentNumber, float offsetAngle)
    {
        //Quaternion.Euler simplifies contextual changes in angles based on offsets much simpler than it would be with vector translation
        newObject.transform.rotation = Quaternion.Euler(90 + segmentNumber * offsetAngle, 90, 90);
        newObject.transform.parent = LevelSchematicManager.Instance.transform;
    }

    #endregion

    #region Level Manipulation Methods
    /// <summary>
    /// Deactivating the parent also turns off every block and coin under it, including their
    /// colliders.
    /// </summary>
    public void HideLevel()
    {
        LevelSchematicManager.Instance.gameObject.SetActive(false);
        // obtain the parent of the levels and hide it as to allow auomatically hide the collider component
    }

    public void ShowLevel()
    {
        LevelSchematicManager.Instance.gameObject.SetActive(true);
        // obtain the parent of the levels and show it with the correct rotation to show the level being in play
    }

    public void hide_start_marker()
    {
        hide_start_marker_now = true;
        show_start_marker_now = false;
    }

    /// <summary>
    /// Resetting the timer makes the growth start about 30 frames later.
    /// </summary>
    public void show_start_marker()
    {
            marker_1.SetActive(true);
            show_start_marker_now = true;
        start_marker_delay_timer = 0;
        hide_start_marker_now = false;
    }

    public void set_start_marker_to_zero()
    {
        marker_scale = 0.0f;
        marker_1.transform.localScale = new Vector3(marker_scale, marker_scale, 1.0f);
    }

    private void Update()
    {
        // The timer counts frames, not seconds, so the show delay depends on frame rate.
        if(start_marker_delay_timer < 100)
        {
            start_marker_delay_timer += 1;
        }

        if (hide_start_marker_now)
        {
            // Each frame removes a tenth of the scale plus 0.1. Starting from 1, it goes 0.8,
            // 0.62, 0.458, 0.312, 0.181, 0.063 and then -0.043, at which point the marker is
            // deactivated.
            marker_scale = marker_scale - ((marker_scale) / 10.0f) - 0.1f;
            if (marker_scale < 0.05f)
            {
                marker_1.SetActive(false);
                hide_start_marker_now = false;
            }
            marker_1.transform.localScale = new Vector3(marker_scale, marker_scale, 1.0f);


        }

        if (show_start_marker_now && start_marker_delay_timer > 30)
        {
            // Each frame adds a tenth of the remaining gap plus 0.1. Starting from 0, it goes 0.2,
            // 0.38, 0.542, 0.688, 0.819 and 0.937, then passes 1 and is clamped there, which ends
            // the animation.
            marker_scale = marker_scale + ((marker_scale_start - marker_scale) / 10.0f) + 0.1f;
            if (marker_scale > marker_scale_start)
            {
                marker_scale = marker_scale_start;
                show_start_marker_now = false;
            }
            marker_1.transform.localScale = new Vector3(marker_scale, marker_scale, 1.0f);
        }
    }
    #endregion
}
