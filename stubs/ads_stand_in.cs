// Stand-in for the game's ad and billing service, which is not rebuilt here. It takes the requests
// that main_menu_1 and nec_selection send to the object tagged "ads_obj": it shows no ad, and it
// answers every purchase unpaid, granting nothing and sending nothing back. It has no paid answer.
using UnityEngine;

public class ads_stand_in : MonoBehaviour
{
    GameObject callback_object;

    public void start_ad_dev()
    {
        print("ads: an ad would show here");
    }

    public void get_callback_gameobject(GameObject callback)
    {
        callback_object = callback;
    }

    public void get_values_of_coins()
    {
        print("billing: the store's prices are not to be had here");
    }

    public void buy_cash_pack_1()
    {
        unpaid("cash pack 1");
    }

    public void buy_cash_pack_2()
    {
        unpaid("cash pack 2");
    }

    public void buy_cash_pack_3()
    {
        unpaid("cash pack 3");
    }

    public void buy_cash_pack_4()
    {
        unpaid("cash pack 4");
    }

    public void buy_cash_pack_5()
    {
        unpaid("cash pack 5");
    }

    public void buy_remove_ads()
    {
        unpaid("remove ads");
    }

    void unpaid(string item)
    {
        print("billing: " + item + " unpaid, nothing granted");
    }
}
