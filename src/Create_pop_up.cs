/*
 * Adds one copy of the close-button prefab to parentCanvas when the component starts, and has a
 * handler that passes true to the level-name prompt's confirm method.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.UI;
using com.ootii.Messages;
using TMPro;

public class Create_pop_up: MonoBehaviour
{
    public GameObject parentCanvas;
    public GameObject popup_background;
    public GameObject button_close_or_inactive;
    public GameObject text_input;
    public GameObject button_tick;

    GameObject new_background;
    GameObject newContent;

    public Create_pop_up(){
    }

    void Start()
    {
        // SetParent with worldPositionStays false keeps the 300-unit drop as a local offset on the
        // canvas, not as a world position.
        GameObject button_close = Instantiate(button_close_or_inactive, new Vector3(0f, -300f, 0f), Quaternion.Euler(0, 0, 0));
        button_close.transform.SetParent(parentCanvas.transform, false);
    }


    void OnButtonClickedLoad(){
        print("it worked");
        SceneSingleton<LevelNamePrompt>.Instance.OnConfirmPressed(true);
    }

    void Update()
    {

    }
}
