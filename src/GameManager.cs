using UnityEngine;

/// <summary>
/// In-game interface (tag "ingamegui"). It holds the level being played and shows the lost panel
/// when the mission fails.
/// </summary>
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set by main_menu_1 before it loads scene "1".
    /// </summary>
    public static int level_no;
    public GameObject game_lost_panel;

    public void game_lost_called()
    {
        game_lost_panel.SetActive(true);
        if (GameObject.FindGameObjectWithTag("interactive_sound") != null)
        {
            GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_generic_mission_fail");
        }
    }
}
