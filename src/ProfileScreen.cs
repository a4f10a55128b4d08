/*
 * Pre-game screen that shows the player name from GameSparksManager, read once in Awake.
 */
using TMPro;
using UnityEngine;

public class ProfileScreen : PreGameUIScreen {
    [SerializeField] private TextMeshProUGUI profileText;

    protected override void Awake() {
        base.Awake();
        profileText.text = Singleton<GameSparksManager>.Instance.playerName;
    }
}
