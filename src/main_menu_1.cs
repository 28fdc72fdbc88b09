/*
 * Drives the main menu: it seeds default saved values, switches between the menu's panels, opens
 * external links, starts level loading and forwards ad and purchase requests to an object found by
 * the "ads_obj" tag. Panels are switched by deactivating one GameObject and activating another,
 * mostly followed by a "Click" message to the main camera. Coin and store buttons hand the
 * currently open panel to a tagged store object so it can be reopened later. Saved values go
 * through PlayerPrefs and are displayed by refreshing every show_values in the scene.
 */
using UnityEngine;

public class main_menu_1 : MonoBehaviour
{
    private bool isMusicMute;
    private bool isSoundMute;
    /// <summary>
    /// Mission index shared with level_selection_locking, which reads it to pick the mission's
    /// buttons; here it turns a button number into a global level number.
    /// </summary>
    public static int mission_no = 0;
    public GameObject loading_panel;
    public GameObject level_selection_panel;
    public GameObject setting_menu_panel;
    public GameObject main_menu_panel;
    public GameObject Weapon_upgrade_panel;
    
    public GameObject Weapon_Selection;
    public GameObject rate_us_panel;
    public GameObject adv_panel;
    public GameObject doubled_panel;
    public GameObject share_panel;
    public GameObject not_enough_panel;
    public GameObject store_panel;
    public GameObject[] settings_music_btn;
    public GameObject[] settings_sound_btn;
    private int levels_unlocked = 1;
    private int level_no;
    private Color default_color;
    private GameObject ads_obj;
    bool first_time = false;
  
    public GameObject env_obj;

    void Awake()
    {
       
    }
    void Start()
    {

        // Defaults must be written before anything reads them; set_player_prefs also refreshes the
        // coin displays.
        set_player_prefs();
        main_menu_panel.SetActive(true);

        
        if (!PlayerPrefs.HasKey("levels_unlocked"))
        {
            PlayerPrefs.SetInt("levels_unlocked", 1);
        }
        levels_unlocked = PlayerPrefs.GetInt("levels_unlocked");

        // A static flag on GameManager1 asks the menu to open straight on level selection, and it
        // is cleared so the next visit starts normally. first_time is only ever false here, so in
        // every other case the ad panel opens.
        if(GameManager1.make_weapon_selection)
        {
            GameManager1.make_weapon_selection = false;
            main_menu_panel.SetActive(false);
            level_selection_panel.SetActive(true);
        }
        else if(!first_time)
        {
            adv_panel.SetActive(true);
        }
        // The ads object may be absent, and every use of ads_obj below checks it for null first.
        if(GameObject.FindGameObjectWithTag("ads_obj")!=null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }

       
        if(env_obj != null)
        {
            env_obj.SetActive(true);
        }
        // Keeps the screen awake and locks landscape-left orientation while the menu runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }

    public void play_btn_presssed()
    {
        main_menu_panel.SetActive(false);
        adv_panel.SetActive(false);
        level_selection_panel.SetActive(true);
        Camera.main.SendMessage("Click");
        
    }
    public void weapon_panel_open()
    {
        main_menu_panel.SetActive(false);
        Weapon_Selection.SetActive(true);
    }
    public void levels_panel_open()
    {
        main_menu_panel.SetActive(false);
        level_selection_panel.SetActive(true);
    }

    public void setting_btn_pressed()
    {
        // Ads are shown only when read_date.dev_release is set, here and in exit and
        // level_btn_pressed.
        if(read_date.dev_release)
        {
            show_ads_dev();
        }
        main_menu_panel.SetActive(false);
        adv_panel.SetActive(true);
        setting_menu_panel.SetActive(true);
        Camera.main.SendMessage("Click");
    }

    public void exit()
    {
        if (read_date.dev_release)
        {
            show_ads_dev();
        }
        share_panel.SetActive(true);
      Camera.main.SendMessage("Click");
        
    }
   
    public void rate_us_btn_pressed()
    {

        Application.OpenURL(links.rate_us_link);
        
        Camera.main.SendMessage("Click");
    }
    public void more_game_pressed()
    {
        Application.OpenURL(links.more_games_link);
        Camera.main.SendMessage("Click");
    }
    public void level_btn_pressed(int level_no_pressed)
    {
        if (read_date.dev_release)
        {
            show_ads_dev();
        }
        level_no = level_no_pressed;
        // Button numbers are per mission; for example, mission_no 1 and button 3, with 20 levels
        // per mission, give level 23.
        level_no = level_no + (mission_no * mission_sel_locking.levels_in_mission);
        level_selection_panel.SetActive(false);
        // SendMessage is not delivered to inactive objects and a coroutine cannot start on one, so
        // the loading panel must be active first; "1" is the scene name passed to start_loading.
        loading_panel.SetActive(true);
        loading_panel.SendMessage("start_loading", "1");
        GameManager.level_no = level_no;
        Camera.main.SendMessage("Click");
    }

    public void back_of_level_selection_pressed()
    {
        level_selection_panel.SetActive(false);
        main_menu_panel.SetActive(true);
        Camera.main.SendMessage("Click");
    }
  
    public void back_of_setting_pressed()
    {
        setting_menu_panel.SetActive(false);
        main_menu_panel.SetActive(true);
        Camera.main.SendMessage("Click");
    }
 
    public void coins_add_pressed()
    {
        adv_panel.SetActive(false);
        not_enough_panel.SetActive(true);
        // Each open panel is handed to the "nec" object as the panel to restore and is then
        // hidden. The checks run in this order, so if several panels were open, the last one
        // found, with level selection checked last, is the one restored.
        if (main_menu_panel.activeInHierarchy)
        {
            GameObject.FindGameObjectWithTag("nec").SendMessage("set_prev_panel", main_menu_panel);
            main_menu_panel.SetActive(false);
            
            
        }
        if (setting_menu_panel.activeInHierarchy)
        {
            GameObject.FindGameObjectWithTag("nec").SendMessage("set_prev_panel", setting_menu_panel);
            setting_menu_panel.SetActive(false);
            
        }
        if (Weapon_Selection.activeInHierarchy)
        {
            GameObject.FindGameObjectWithTag("nec").SendMessage("set_prev_panel", Weapon_Selection);
            Weapon_Selection.SetActive(false);
           
        }
        if (Weapon_upgrade_panel.activeInHierarchy)
        {
            GameObject.FindGameObjectWithTag("nec").SendMessage("set_prev_panel", Weapon_upgrade_panel);
            Weapon_upgrade_panel.SetActive(false);
           
        }
        if (level_selection_panel.activeInHierarchy)
        {
            GameObject.FindGameObjectWithTag("nec").SendMessage("set_prev_panel", level_selection_panel);
            level_selection_panel.SetActive(false);
           
        }
    }
   
  
   
    public void show_ads()
    {
        if (ads_obj != null)
        {
            ads_obj.SendMessage("start_ad_dev");
        }
    }
    public void show_ads_dev()
    {
        if (ads_obj != null)
        {
            ads_obj.SendMessage("start_ad_dev");
        }
    }

   

    public void open_more_games1()
    {
        Application.OpenURL(links.more_games_link1);

    }
    public void share_game()
    {
        Share sharer = (Share)Object.FindObjectOfType(typeof(Share));
        sharer.share_game();
    }
    public void close_main_menu_pressed()
    {
        Application.Quit();
    }
    public void privacy_btn()
    {
        Application.OpenURL(links.privacy_link);
    }
    public void fb_btn()
    {
        Application.OpenURL(links.fb_link);
    }

    /// <summary>
    /// Adds 200 coins directly to the saved prefs, then shows the confirmation panel and refreshes
    /// every coin display; ok_pressed_doubled reverses the panel swap.
    /// </summary>
    public void reward_video_add_coins()
    {
        int coins = PlayerPrefs.GetInt("total_coins");
        coins += 200;
        PlayerPrefs.SetInt("total_coins", coins);
        main_menu_panel.SetActive(false);
        doubled_panel.SetActive(true);
        show_total_coins();
    }
    public void ok_pressed_doubled()
    {
        main_menu_panel.SetActive(true);
        doubled_panel.SetActive(false);
    }

    /// <summary>
    /// If ads_obj was not found at Start, the tag lookup is retried before the request is sent.
    /// </summary>
    public void remove_ads()
    {
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("buy_remove_ads");
        }

    }
    /// <summary>
    /// Unlike coins_add_pressed, the open panels are only registered with the "store" object, not
    /// hidden.
    /// </summary>
    public void medi_air_add_pressed()
    {
        adv_panel.SetActive(false);
        store_panel.SetActive(true);
        if (main_menu_panel.activeInHierarchy)
        {
            GameObject.FindGameObjectWithTag("store").SendMessage("set_prev_panel", main_menu_panel);

        }
        if (setting_menu_panel.activeInHierarchy)
        {
            GameObject.FindGameObjectWithTag("store").SendMessage("set_prev_panel", setting_menu_panel);

        }
        if (Weapon_Selection.activeInHierarchy)
        {
            GameObject.FindGameObjectWithTag("store").SendMessage("set_prev_panel", Weapon_Selection);

        }
       
        if (level_selection_panel.activeInHierarchy)
        {
            GameObject.FindGameObjectWithTag("store").SendMessage("set_prev_panel", level_selection_panel);

        }

    }
    /// <summary>
    /// show_values.show rereads PlayerPrefs, so calling it on every instance makes all counters
    /// match the saved values.
    /// </summary>
    public void show_total_coins()
    {
        show_values[] coins_total;
        coins_total = (show_values[])Object.FindObjectsOfType(typeof(show_values));
        foreach(show_values i in coins_total)
        {
            i.show();
        }
    }
    /// <summary>
    /// Each default is written only when its key is missing, so saved progress is never reset; a
    /// first run starts with 10 coins, 2 air strikes, 2 medic packs, armour_selected -1 and both
    /// volumes at 0.5.
    /// </summary>
    void set_player_prefs()
    {
        if(!PlayerPrefs.HasKey("total_coins"))
        {
            PlayerPrefs.SetInt("total_coins", 10);
        }
        if (!PlayerPrefs.HasKey("air_strike_count"))
        {
            PlayerPrefs.SetInt("air_strike_count", 2);
        }
        if (!PlayerPrefs.HasKey("medic_pack_count"))
        {
            PlayerPrefs.SetInt("medic_pack_count", 2);
        }
        if (!PlayerPrefs.HasKey("armour_selected"))
        {
            PlayerPrefs.SetInt("armour_selected", -1);
        }
        if (!PlayerPrefs.HasKey("armour_equipped"))
        {
            PlayerPrefs.SetInt("armour_equipped", 0);
        }
        if(!PlayerPrefs.HasKey("rate_us_pressed"))
        {
            PlayerPrefs.SetInt("rate_us_pressed", 0);
        }
        if (!PlayerPrefs.HasKey("tut"))
        {
            PlayerPrefs.SetInt("tut", 0);
        }
        if (!PlayerPrefs.HasKey("sound_value"))
        {
            PlayerPrefs.SetFloat("sound_value",0.5f);
        }
        if (!PlayerPrefs.HasKey("music_value"))
        {
            PlayerPrefs.SetFloat("music_value", 0.5f);
        }
        // show_values reads the stars of levels 1 to 30 from each string; index 0 is not counted.
        for (int i = 1; i <= 3; i++)
        {
            if (!PlayerPrefs.HasKey("stars_value" + i))
            {
                // 31 zeros give each of the 30 levels in a string zero stars.
                PlayerPrefs.SetString("stars_value" + i, new string('0', 31));
            }
        }
        show_total_coins();
    }

    public void back_of_weapon_to_main()
    {
        Weapon_Selection.SetActive(false);
        main_menu_panel.SetActive(true);
    }
    public void back_of_share_to_main()
    {
        share_panel.gameObject.SetActive(false);
        main_menu_panel.SetActive(true);
    }
}
