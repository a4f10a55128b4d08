/*
 * Holds a header text and can write a level number into it as a string.
 */
using TMPro;
using UnityEngine;

public class OnlineHeader : MonoBehaviour {
    [SerializeField] private TextMeshProUGUI levelNumberText;

    private void Start() {
    }

    private void OnLevelNumber(int number) {
        levelNumberText.text = number.ToString();
    }
}
