/*
 * Settings screen type that uses PreGameUIScreen's behaviour with nothing added.
 */
using UnityEngine;

public class SettingsScreenPublic : PreGameUIScreen {

}
