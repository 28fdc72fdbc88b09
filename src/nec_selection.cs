/*
 * Runs a coin-pack store panel: it fills the pack labels from inspector arrays, passes purchase
 * requests to the object tagged "ads_obj", and returns to the panel that opened it. main_menu_1
 * registers that panel through set_prev_panel, and ok_pressed restores it.
 */
using UnityEngine;
using UnityEngine.UI;

public class nec_selection : MonoBehaviour {
    public static int pack_one_coins;

    public GameObject adv_panel;
    public GameObject main_menu_panel;
    public int[] coins_count;
    public string[] buy_prices;
    // pack_specifiers
    public Text[] pack_coins_text_fields;
    public Text[] pack_price_text_fields;
    public GameObject[] items_active;

  

    GameObject prev_panel;
    GameObject ads_obj;

    void Start()
    {
        // Start fills the labels again and then repeats the ads_obj lookup, replacing the
        // reference found during Awake.
        assign_values();
        ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        // All tick marks start hidden until active_item_tick picks one.
        foreach(GameObject i in items_active)
        {
            i.SetActive(false);
        }
     
    }
    
    void Awake()
    {
        assign_values();
    }

    /// <summary>
    /// Requires set_prev_panel to have been called first; the ad panel reappears only when the
    /// restored panel leaves the main menu visible.
    /// </summary>
    public void ok_pressed()
    {
        prev_panel.SetActive(true);
        if ((main_menu_panel != null) && (main_menu_panel.activeInHierarchy) && (adv_panel != null))
        {
            adv_panel.SetActive(true);
        }
        gameObject.SetActive(false);
    }
    public void set_prev_panel(GameObject setter_obj)
    {
        prev_panel = setter_obj;
    }
    /// <summary>
    /// Shows only the tick at index no; any value outside the array hides them all.
    /// </summary>
    public void active_item_tick(int no)
    {
        for (int i = 0; i < items_active.Length; i++)
        {
            if (i == no)
            {
                items_active[no].SetActive(true);
            }
            else
            {
                items_active[i].SetActive(false);
            }
        }
    }
    /// <summary>
    /// The callback object is sent before the purchase message, so it is already set when the
    /// purchase starts; the five pack methods differ only in the message name.
    /// </summary>
    public void buy_coins_pack_one()
    {
        Debug.Log("pack one");
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_callback_gameobject", this.gameObject);
            ads_obj.SendMessage("buy_cash_pack_1");

        }

      
    }
    public void buy_coins_pack_two()
    {
        Debug.Log("pack two");
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_callback_gameobject", this.gameObject);
            ads_obj.SendMessage("buy_cash_pack_2");
        }
    }
    public void buy_coins_pack_three()
    {
        Debug.Log("pack three");
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_callback_gameobject", this.gameObject);
            ads_obj.SendMessage("buy_cash_pack_3");
        }
    }
    public void buy_coins_pack_fourth()
    {
        Debug.Log("pack fourth");
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_callback_gameobject", this.gameObject);
            ads_obj.SendMessage("buy_cash_pack_4");
        }
    }
    public void buy_coins_pack_fifth()
    {
        Debug.Log("pack fifth");
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_callback_gameobject", this.gameObject);
            ads_obj.SendMessage("buy_cash_pack_5");
        }
    }
    /// <summary>
    /// The loops run over the text fields, so coins_count and buy_prices need at least as many
    /// entries as their label arrays; afterwards the ads object is asked for its coin values.
    /// </summary>
    public void assign_values()
    {
        for (int i = 0; i < pack_coins_text_fields.Length; i++)
        {
            pack_coins_text_fields[i].text = coins_count[i].ToString();
        }
        for (int i = 0; i < pack_price_text_fields.Length; i++)
        {
            pack_price_text_fields[i].text =(buy_prices[i]).ToString();
        }
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_values_of_coins");
        }
       

    }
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
}
