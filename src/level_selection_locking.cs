/*
 * Shows which level buttons of the mission chosen in the main menu are open or locked, based on
 * the saved count of unlocked levels, then plays the click sound.
 */
using UnityEngine;

public class level_selection_locking : MonoBehaviour {

    private int mission_selected;

    public GameObject[] unlocked_levels;

    public GameObject[] locked_levels;
    private int levels_unlocked = 1;
   
    private void OnEnable()
    {
        levels_unlocked = PlayerPrefs.GetInt("levels_unlocked");
     
        mission_selected = main_menu_1.mission_no;
        int pos;
        // Example with 20 levels per mission and 25 unlocked: mission 1 gets pos 5 (buttons 1-5
        // open), mission 0 gets pos 25 (all open), and mission 2 gets pos 0 (all locked).
        if ((levels_unlocked / mission_sel_locking.levels_in_mission) == mission_selected)
        {
            pos = levels_unlocked % mission_sel_locking.levels_in_mission;
        }
        else if ((levels_unlocked / mission_sel_locking.levels_in_mission) < mission_selected)
        {
            pos = 0;
        }
        else
        {
            pos = levels_unlocked;
        }


        // Buttons are indexed from 1, so both arrays need levels_in_mission + 1 entries; entry 0
        // is never touched.
        for(int i=1;i<=mission_sel_locking.levels_in_mission;i++)
        {
            if(i<= pos)
            {
                unlocked_levels[i].SetActive(true);
            }
            else
            {
                unlocked_levels[i].SetActive(false);
            }

           
            if(i > pos)
            {
                locked_levels[i].SetActive(true);
            }
            else
            {
                locked_levels[i].SetActive(false);
            }
        }
        Camera.main.SendMessage("Click");
    }

}
