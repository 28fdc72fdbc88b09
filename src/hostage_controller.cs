/*
 * Runs a hostage countdown: Start sets an end time total_time seconds ahead, and while the hostage
 * is not alerted, Update recomputes the time left each frame. When it drops below zero, the once
 * flag makes the failure run a single time. It plays the died animation here and on the first
 * enemy_soldier, asks the sound object for clips, alerts police, civilians and pedestrians by tag,
 * shows the environment camera and reports a lost game. Setting is_alert instead sends the hostage
 * running toward run_point, and the countdown is no longer checked.
 */
using UnityEngine;

public class hostage_controller : MonoBehaviour {

	float	speed	=	2f;

	float	init_time;
	float	total_time = 15f;


	float	end_time;
	public	Transform	run_point;
	
	
	[HideInInspector]
	public	bool	   is_alert;

public GameObject	blood_prefab;
public Transform	 blood_spwan_pos;


public GameObject	start_blood_prefab;
public Transform	 start_blood_pos;
public bool	once;

// Use this for initialization
	void Start () {
	
		init_time	=	Time.time;
		// Example: starting at Time.time 3 with total_time 15 gives end_time 18, so failure fires
		// at the first frame after time 18.
		end_time	=	init_time + total_time;

	}
	
	// Update is called once per frame
	void Update () 
	{


		if(is_alert)
		{

			GetComponent<Animator>().SetBool("running" , true);
			
			
			transform.position =	Vector3.MoveTowards(transform.position, run_point.position, speed*Time.deltaTime);
			transform.LookAt(run_point);
			
			
		}

		else
		{

				// total_time is reused as the time left, so after Start it no longer holds the
				// starting duration.
				total_time	= end_time -Time.time;
				
				if(total_time<0 && !once)
				{
					once =true;


					GetComponent<Animator>().SetBool("died" , true);
					
					//---also the target
					
					
					if(GameObject.FindGameObjectWithTag("enemy_soldier")!=null)
					{	

						GameObject.FindGameObjectWithTag("enemy_soldier").GetComponent<Animator>().SetBool("died" , true);
						
						// The fire sound is requested only when an enemy_soldier exists; the
						// scream below is requested either way.
						if(GameObject.FindGameObjectWithTag("interactive_sound")!=null)
						{
							GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_fire_sound");
						}

					}




					if(GameObject.FindGameObjectWithTag("interactive_sound")!=null)
					{
						print("I am sending call");
						GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_scream_sound");
					}

					//---------------------
					GameObject[]	police_list	= GameObject.FindGameObjectsWithTag("police");
					

					foreach (GameObject police in police_list)
					{

						// Each object tagged police is expected to carry police_controller,
						// because the result is used without a check; the civilian and pedestrian
						// loops below rely on the same thing for their components.
						police.GetComponent<police_controller>().is_alert	= true;
					}

					//---------------------
					
					GameObject[]	civilion	= GameObject.FindGameObjectsWithTag("civilions");
					
					foreach (GameObject civ in civilion)
					{

						civ.GetComponent<running_alert>().is_alert	= true;
					}

					//---------------------
					GameObject[]	public_list	= GameObject.FindGameObjectsWithTag("public");
					
					foreach (GameObject pedestrian in public_list)
					{

						pedestrian.GetComponent<padestarian_moving>().pad_alert	= true;
					}
					//---------------------



//---
					GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>().cam_obj.SetActive(true);
					// This call runs last, after every alert flag is set and the camera object is
					// active.
					GameObject.FindGameObjectWithTag("ingamegui").GetComponent<GameManager>().game_lost_called();


				}
			
		}
				
		
	}


	public void blood_effect()
	{
		Instantiate(blood_prefab,
		            blood_spwan_pos.position ,
		            Quaternion.identity);

	}

	public void start_view()
	{
		Instantiate(start_blood_prefab,
		            start_blood_pos.position ,
		            Quaternion.identity);
	}

}
