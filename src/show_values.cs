/*
 * Shows one saved counter (coins, air strikes, medic packs or total stars) in a Text, chosen by
 * type. It rereads PlayerPrefs on Awake, on Start and on each enable, and main_menu_1 calls show
 * on every instance after coins change.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class show_values : MonoBehaviour {
   

    public value_type type;
    /// <summary>
    /// These fields only cache the last values read; show fetches fresh ones each time.
    /// </summary>
    int coins_count;
    int medic;
    int airstrike;
    public enum value_type
    {coins,stars,medic,airstrike};
    public Text text;
    int total_stars;
    void Awake()
    {
        coins_count = PlayerPrefs.GetInt("total_coins");
        airstrike = PlayerPrefs.GetInt("air_strike_count");
        medic = PlayerPrefs.GetInt("medic_pack_count");

        show();
    }

    // Use this for initialization
    void Start () {

      
        show();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnEnable()
    {
        show();
    }
   public void show()
    {
        if(type==value_type.coins)
        {
            coins_count = PlayerPrefs.GetInt("total_coins");
            text.text = coins_count.ToString();
        }
        else if(type==value_type.airstrike)
        {
            airstrike = PlayerPrefs.GetInt("air_strike_count");
            text.text = airstrike.ToString();
        }
        else if (type == value_type.medic)
        {
            medic = PlayerPrefs.GetInt("medic_pack_count");
            text.text = medic.ToString();
        }
        else if(type == value_type.stars)
        {
            cal_stars();
            text.text = total_stars.ToString();
        }
        else
        {
            Debug.Log("select your type");
        }

    }
    /// <summary>
    /// Adds the star digits at positions 1 to 30 of the three saved strings; for example, a string
    /// starting "0321" adds 3+2+1 from its first three levels.
    /// </summary>
    public void cal_stars()
    {
        int levels_count = 30;
        
        int stars_sum = 0;
        string stars_string;
        // A missing key returns an empty string, so each string must hold at least 31 characters,
        // as set_player_prefs seeds them, or indexing throws.
        stars_string = PlayerPrefs.GetString("stars_value1");
        char digit_char;
        int digit;
        for (int k = 1; k <= levels_count; k++)
        {
            digit_char = stars_string[k];
            // GetNumericValue returns -1 for a non-digit, which would lower the sum.
            digit = (int)char.GetNumericValue(digit_char);
            stars_sum += digit;
        }
        stars_string = PlayerPrefs.GetString("stars_value2");
        for (int k = 1; k <= levels_count; k++)
        {
            digit_char = stars_string[k];
            digit = (int)char.GetNumericValue(digit_char);
            stars_sum += digit;
        }
        stars_string = PlayerPrefs.GetString("stars_value3");
        for (int k = 1; k <= levels_count; k++)
        {
            digit_char = stars_string[k];
            digit = (int)char.GetNumericValue(digit_char);
            stars_sum += digit;
        }
        total_stars = stars_sum;
    }
}
