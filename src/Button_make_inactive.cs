/*
 * Hides this button's parent object on click, so the button closes the panel it sits in.
 */
using UnityEngine;
using UnityEngine.UI;

public class Button_make_inactive : MonoBehaviour {

    public Button yourButton;

    // Use this for initialization
    void Start () {
        yourButton = GetComponent<Button>();
        yourButton.onClick.AddListener(TaskOnClick);
    }

    public void TaskOnClick()
    {
        transform.parent.gameObject.SetActive(false);
    }
}
