using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// A mask over the game scene: it fades out when the level opens, and fade_in covers the game
/// before leaving it. 1 goes on to the next level (through the between-level pop-ups), 2 exits
/// from the win menu, 3 finishes an exit from the pause menu. Counted in frames, because the
/// pause menu has stopped time.
/// </summary>
public class game_mask_fadeout : SceneSingleton<game_mask_fadeout>
{
    CanvasGroup mask;
    float this_alpha;
    int fade_type;

    void Start()
    {
        mask = GetComponent<CanvasGroup>();
        this_alpha = 1;
        mask.alpha = this_alpha;
    }

    public void fade_in(int type)
    {
        // A second request while covering is ignored, so the exit runs once.
        if (fade_type == 0)
            fade_type = type;
    }

    void Update()
    {
        if (fade_type == 0)
        {
            if (this_alpha > 0)
            {
                this_alpha -= 0.05f;
                mask.alpha = this_alpha;
            }
            return;
        }

        if (this_alpha < 1)
        {
            this_alpha += 0.05f;
            mask.alpha = this_alpha;
            return;
        }

        int type = fade_type;
        fade_type = -1;

        if (type == 1)
        {
            SceneSingleton<AUTO_POPUP_MANAGER>.Instance.auto_popup_between_levels();
        }
        if (type == 2)
        {
            SceneSingleton<Win_Menu_Manager_2>.Instance.OnExitToMenu();
        }
        if (type == 3)
        {
            // The pause menu has done the rest of the exit already.
            Create_Main_Menu.game_state = 1;
            SceneManager.UnloadSceneAsync(1);
        }
    }
}
