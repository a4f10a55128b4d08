/*
 * Handles a back press by setting the transition direction on the top screen's UniformScaleSetter,
 * if it has one, then asking the screen stack to go back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BackButton : MonoBehaviour
{
    [SerializeField]private bool directionForTransition;
    public void OnPressed()
    {
        UniformScaleSetter activeScreenTransition = Singleton<ScreenStackManager>.Instance.GetActiveScreen().GetComponent<UniformScaleSetter>();
        if (activeScreenTransition != null)
        {
            activeScreenTransition.SetDirection(directionForTransition);
        }

        Singleton<ScreenStackManager>.Instance.OnBackButtonPressed();
    }
}
