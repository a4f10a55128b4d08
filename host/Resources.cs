using UnityEngine;

// The Resources the game loads, as a Unity project's Resources folder and inspector would hold them: the SaveDataManager
// and ColorManager prefabs, the World Track Banks, and the assets the scene builders take (level worlds, SynthBank,
// PadPulseBank, the localisation table). Level arrays and the table are data files in src/Resources/.
//
// Level file (src/Resources/Levels/*.txt): 1500 comma-separated ints (line breaks are only for reading: 32 a line).
//   0-63 metadata (layers 0-1 hold no cells): 16-24 three daily challenge options of (type 1 taps/2 time/3 coins in
//   time, coin share code 1-4, target factor code 1-8); 32 background colour (0-34); 34 taps target; 35 time target
//   in hundredths of a second. Index 0 must not be 7: coin generation reads it for every cell below 64.
//   64-1023 cells, CELL_ID values (0 none, 1 normal, 2 death, 3 jump, 4 speed, 5 float, 6 teleport, 7 coin,
//   8 sticky): layer L (2-19) is L*32 + segment (32 segments of 11.25 degrees); layers 20-25 have 64 segments from
//   640. The player drops at segment 0 and stands in the layer above the platform it lands on; a coin is taken when
//   the player passes its cell; a platform in the player's layer is a wall that turns it back.
//   1099 55555 when both solutions are the same; 1100+ taps-solution and 1300+ time-solution tap times
//   (fixed steps); 0 at 1100 means no solution.
public static partial class Scenes
{
    // Play worlds 0-9 (the wheel menu's play paddles; 9 opens only with TESTING_ACTIVE).
    public const int WORLDS = 10;

    static readonly string[] LEVELS = { "Levels/level_01", "Levels/level_02", "Levels/level_03", "Levels/level_04" };

    // The play worlds, for a scene builder's UILevelGeneration.worldLevelDefinition.
    public static WorldLevelDefinitions[] WorldDefinitions;

    // Seconds of one of the 32 segments of the music loop.
    const float SEGMENT = GlobalSettings.NORMAL_LOOP_LENGTH / GlobalSettings.NUMBER_OF_SEGMENTS_IN_TRACK;

    public static void RegisterResources()
    {
        WorldDefinitions = new WorldLevelDefinitions[WORLDS];
        for (int i = 0; i < WORLDS; i++)
            WorldDefinitions[i] = World(i * 10, GlobalSettings.NUMBER_LEVELS_PER_PLAY_WORLD, LEVELS, (i + 1) + "-");
        // Daily levels are indexed by the day of the month (0-30), reserve levels by the admin editor.
        WorldLevelDefinitions daily = World(0, 31, new[] { "Levels/daily_01", "Levels/daily_02" }, "daily ");
        WorldLevelDefinitions reserve = World(0, GlobalSettings.NUMBER_LEVELS_PER_PLAY_WORLD, LEVELS, "reserve ");

        // A live copy (its Awake loads the save, its OnDestroy writes it), kept across scenes.
        Engine.RegisterResource(typeof(SaveDataManager).ToString(), Engine.Prefab("SaveDataManager", go =>
        {
            SaveDataManager save = go.AddComponent<SaveDataManager>();
            save.instantiateObject = true;
            // The inspector's current level: the daily challenge plays in OFFLINE mode, counted on the current level.
            save.currentWorldIndex = save.currentLvlIndex = 0;
            Set(save, "worldData", WorldDefinitions);
            Set(save, "dailyWorldData", new[] { daily });
            Set(save, "reserveWorldData", new[] { reserve });
        }));
        // Read only: the asset itself.
        Engine.RegisterResource(typeof(ColorManager).ToString(), Engine.Prefab("ColorManager",
            go => Set(go.AddComponent<ColorManager>(), "colorCombinations", Palette())));

        for (int w = 0; w < WORLDS; w++)
        {
            WorldTrackBank bank = ScriptableObject.CreateInstance<WorldTrackBank>();
            bank.bassAudioClips = Clips("bass " + w + " ", 8, GlobalSettings.NORMAL_LOOP_LENGTH / 2);
            bank.startClip = AudioClip.Create("start " + w, 2 * SEGMENT);
            Engine.RegisterResource(GlobalSettings.WORLD_AUDIO_PACK_DIRECTORY + w, bank);
        }
    }

    static WorldLevelDefinitions World(int unlockProgress, int count, string[] files, string prefix)
    {
        WorldLevelDefinitions world = ScriptableObject.CreateInstance<WorldLevelDefinitions>();
        world.levelProgressNeededForUnlock = unlockProgress;
        world.levelDefinitions = new IndividualMainGameLevelEntry[count];
        for (int j = 0; j < count; j++)
        {
            world.levelDefinitions[j] = new IndividualMainGameLevelEntry();
            world.levelDefinitions[j].levelName = prefix + (j + 1);
            world.levelDefinitions[j].levelAsset = (TextAsset)Resources.Load(files[j % files.Length]);
        }
        return world;
    }

    // Tags: "Background Tint Default", "World 1".."World 10" (LevelSelectManager), "Online Background",
    // "Online Camera Background", "Offline Camera Background", "White", "Black".
    static ColorCombination[] Palette()
    {
        Color32[] worlds = { new Color32(58, 220, 255, 255), new Color32(138, 255, 79, 255), new Color32(255, 60, 70, 255),
            new Color32(200, 80, 255, 255), new Color32(255, 255, 255, 255), new Color32(255, 150, 25, 255),
            new Color32(255, 85, 233, 255), new Color32(155, 136, 238, 255), new Color32(244, 115, 92, 255), new Color32(55, 73, 89, 255) };
        ColorCombination[] palette = new ColorCombination[worlds.Length + 6];
        for (int i = 0; i < worlds.Length; i++)
            palette[i] = Tag("World " + (i + 1), worlds[i]);
        palette[10] = Tag("Background Tint Default", new Color32(33, 41, 48, 255));
        palette[11] = Tag("Online Background", new Color32(35, 215, 253, 255));
        palette[12] = Tag("Online Camera Background", new Color32(30, 37, 43, 255));
        palette[13] = Tag("Offline Camera Background", new Color32(33, 41, 48, 255));
        palette[14] = Tag("White", new Color32(222, 222, 219, 255));
        palette[15] = Tag("Black", new Color32(0, 0, 0, 255));
        return palette;
    }

    static ColorCombination Tag(string tag, Color color)
    {
        return new ColorCombination { tag = tag, color = color };
    }

    static AudioClip[] Clips(string name, int count, float length)
    {
        AudioClip[] clips = new AudioClip[count];
        for (int i = 0; i < count; i++)
            clips[i] = AudioClip.Create(name + i, length);
        return clips;
    }

    // CoinTrackManager.masterSynthBank: a one-segment note for each layer a coin can sit in.
    public static SynthBank MakeSynthBank()
    {
        SynthBank bank = ScriptableObject.CreateInstance<SynthBank>();
        Set(bank, "clips", Clips("synth ", GlobalSettings.MAX_LAYERS_IN_DATA, SEGMENT));
        return bank;
    }

    // CoinTrackManager.padBank: a base pad and one for each of the 8 layer groups PadPulseLevelAnalysis weighs.
    public static PadPulseBank MakePadPulseBank()
    {
        PadPulseBank bank = ScriptableObject.CreateInstance<PadPulseBank>();
        Set(bank, "baseAudioClip", AudioClip.Create("pad base", GlobalSettings.PAD_PULSE_LOOP_SEGMENTS * SEGMENT));
        Set(bank, "clips", Clips("pad ", 8, GlobalSettings.PAD_PULSE_LOOP_SEGMENTS * SEGMENT));
        return bank;
    }

    // The Text_Data component with its table (src/Resources/Localisation.csv: 19 cells a row, each row ending in a
    // comma; cell 0 the row number, cell 2 English, other languages left empty). Its Start fills the strings.
    public static Text_Data MakeTextData(GameObject go)
    {
        Text_Data data = go.AddComponent<Text_Data>();
        data.text_file = ScriptableObject.CreateInstance<localisation_script>();
        data.text_file.levelAsset = (TextAsset)Resources.Load("Localisation");
        return data;
    }
}
