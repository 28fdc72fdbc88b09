using UnityEngine;

public class police_controller : MonoBehaviour {

	public	bool	is_crouch;
	
	[HideInInspector]
	public	bool	is_alert;

	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{

		// Setting "stand" is never undone here, so the police stay standing once alerted.
		if(is_alert)
		{
			GetComponent<Animator>().SetBool("stand" , true);
		}
	}
}
