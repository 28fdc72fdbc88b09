/*
 * Once is_alert is set, each frame disables any gentle_man_walk or receiver_walk on the object,
 * enables its Animator with running set and moves it toward running_pos at speed, facing it.
 */
using UnityEngine;

public class running_alert : MonoBehaviour {

	public	bool	is_alert;

	public float	speed	=	2f;
	public Transform running_pos;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{

		if(is_alert)
		{

			if(GetComponent<gentle_man_walk>()!=null)
			{GetComponent<gentle_man_walk>().enabled	= false;
			}

			if(GetComponent<receiver_walk>()!=null)
			{GetComponent<receiver_walk>().enabled	= false;
			}
			GetComponent<Animator>().enabled	= true;

			gameObject.GetComponent<Animator>().SetBool("running" , true);
			
			
			transform.position =	Vector3.MoveTowards(transform.position, running_pos.position, speed*Time.deltaTime);
			transform.LookAt(running_pos);

	
		}

	}
}
