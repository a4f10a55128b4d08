/*
 * Fades this object's CanvasGroup out by 0.2 per frame while
 * Transition_Manager.MENU_LEVEL_GLOBAL_2 is true, and back in by 0.2 per frame otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class Alpha_button_icons : MonoBehaviour
{

    CanvasGroup trans;
    
    	void Start () {
        trans = GetComponent<CanvasGroup>(); // FOR THIS ONE ANIMATOR GETTING DISABLED WHEN CANVAS IS
    }


    void Update()
    {
        if (Transition_Manager.MENU_LEVEL_GLOBAL_2 == true)
        {
            if (trans.alpha > 0)
            {
                trans.alpha -= 0.2f;
            }
        }
        else
        {
            trans.alpha += 0.2f;
        }

    }
}
