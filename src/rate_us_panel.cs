/*
 * Tracks whether the rate-us panel is showing through the static is_rate_us flag, set on enable
 * and cleared by the rate and in-game close buttons; both rate buttons store rate_us_pressed as 1
 * in PlayerPrefs.
 */
using UnityEngine;

public class rate_us_panel : MonoBehaviour {

	public	static bool	is_rate_us = false;

	void OnEnable () 
	{ is_rate_us = true;
	}

	public void	rate_us_pressed()
	{
		PlayerPrefs.SetInt("rate_us_pressed" , 1);
		
		is_rate_us = false;
		
		gameObject.SetActive(false);
		
	
	}

	//---
	public void	rate_us_ingame_pressed()
	{is_rate_us = false;
		PlayerPrefs.SetInt("rate_us_pressed" , 1);
		
	
		gameObject.SetActive(false);
	}
	public void	close_ingame_pressed()
	{is_rate_us = false;
	
		gameObject.SetActive(false);

	}



	//---

	public void	close_main_menu_pressed()
	{
		Application.Quit();
	}
}
