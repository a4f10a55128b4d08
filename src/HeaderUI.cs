/*
 * On each enable, shows the saved count of completed levels in the stars text.
 */
using TMPro;
using UnityEngine;

public class HeaderUI : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI starsText;

    private void OnEnable()
    {
        starsText.text = ResourcesSingleton<SaveDataManager>.Instance.GetLevelsCompleted().ToString();
    }
}
