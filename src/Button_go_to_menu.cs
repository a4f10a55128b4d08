using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Button with an empty click handler.
/// </summary>
public class Button_go_to_menu : MonoBehaviour {

    public Button yourButton;
    public OpenScene openScene;


    // Use this for initialization
    void Start () {
        yourButton = GetComponent<Button>();
        yourButton.onClick.AddListener(TaskOnClick);

    }

    public void TaskOnClick()
    {

    }

    // Update is called once per frame
    void Update () {
		
	}
}
