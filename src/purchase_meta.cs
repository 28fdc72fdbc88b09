/*
 * Writes price into the optional label once at start; number_of_items is only stored.
 */
using UnityEngine;
using UnityEngine.UI;
public class purchase_meta : MonoBehaviour {
    public Text text_label;
    public int number_of_items;
    public int price;
    // Use this for initialization
    void Start()
    {
        if (text_label != null)
        {
            text_label.text = price.ToString();
        }
    }

}
