using UnityEngine;

/// <summary>
/// Menu manager on the menu's main camera. It loads the sound volume that every play method checks,
/// and plays the click of the menu buttons.
/// </summary>
public class GameManager1 : MonoBehaviour
{
    public static float sound_volume;
    /// <summary>
    /// When set, main_menu_1 opens the level selection at start and clears it.
    /// </summary>
    public static bool make_weapon_selection;
    public AudioClip click;

    void Awake()
    {
        // main_menu_1 seeds 0.5, so a first launch is not silent either.
        sound_volume = PlayerPrefs.GetFloat("sound_value", 0.5f);
    }

    public void Click()
    {
        if (sound_volume <= 0f) return;
        GetComponent<AudioSource>().PlayOneShot(click, sound_volume);
    }
}
