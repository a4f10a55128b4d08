/*
 * Parses the static comma-separated array_as_string into level_array_online, then asks the level
 * editor generator to load it. array_as_string must be set first: a null string fails on Split,
 * and a non-integer token makes int.Parse throw.
 */
using UnityEngine;
using Extensions;
using UnityEngine.UI;

public class download_online_to_editor : SceneSingleton<download_online_to_editor> {

  public Button download_button;
  public static int[] level_array_online;
  public static string array_as_string;
  public int[] array_visible;

  public download_online_to_editor(){
  }

  public void download_level(){
    string[] stringArray = array_as_string.Split(',');
    level_array_online = System.Array.ConvertAll(stringArray, int.Parse);
    SceneSingleton<LevelEditorLevelGenerator>.Instance.download_to_editor();
  }
}
