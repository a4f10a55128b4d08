/*
 * Closes a popup: a click destroys the button's parent object, removing the button and everything
 * else under that parent.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Purchasing;

public class Button_close_popup : MonoBehaviour
{
    public Button yourButton;

    // Use this for initialization
    void Start()
    {
        yourButton = this.GetComponent<Button>();
        yourButton.onClick.AddListener(TaskOnClick);
    }

    public void TaskOnClick()
    {

        Destroy(transform.parent.gameObject);
    }
}
