/*
 * Scene-wide pop-up that starts hidden; Show reveals it, and its button starts the screen stack's
 * back navigation and hides the pop-up again.
 */
using UnityEngine;

public class InvalidDesignPopUp : SceneSingleton<InvalidDesignPopUp>
{

    protected override void Awake()
    {
        gameObject.SetActive(false);
        base.Awake();
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void OnButtonPressed()
    {
        Singleton<ScreenStackManager>.Instance.OnBackButtonPressed();
        gameObject.SetActive(false);
    }

}
