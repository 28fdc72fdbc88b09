/*
 * Opens missions up to the one that contains the highest unlocked level and locks the rest, each
 * time the mission panel is enabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class mission_sel_locking : MonoBehaviour {

    public GameObject[] mission_locked;
    public GameObject[] mission_unlocked;
    private int levels_unlocked = 1;
    public static int levels_in_mission = 20;

    private void OnEnable()
    {
        levels_unlocked = PlayerPrefs.GetInt("levels_unlocked");
        // Integer division: for example, 45 unlocked levels at 20 per mission give 2, so missions
        // 0 to 2 open; mission_unlocked needs as many entries as mission_locked.
        int missions_unlocked = levels_unlocked / levels_in_mission;



        for (int i=0;i<mission_locked.Length;i++)
        {
            if(i<= missions_unlocked)
            {
                mission_unlocked[i].SetActive(true);
                mission_locked[i].SetActive(false);
            }
            else
            {
                mission_unlocked[i].SetActive(false);
                mission_locked[i].SetActive(true);
            }
        }
        Camera.main.SendMessage("Click");
      
    }
}
