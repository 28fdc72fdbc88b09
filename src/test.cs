/*
 * Shows game_data's zoom times ten with an X once at start; example: a zoom of 1.5 shows 15X.
 */
using UnityEngine;
using UnityEngine.UI;


public class test : MonoBehaviour {


	public Text	zoom_level_text;


	// Use this for initialization
	void Start () {
	
		zoom_level_text.text =	(game_data.Instance.zoom*10).ToString() + "X";
	}
	

    public void onlick_more_games()
    {

    }

    public void open_more_games1()
    {
    }
}
