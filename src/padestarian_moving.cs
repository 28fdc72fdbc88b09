/*
 * Walks a pedestrian once through moving_positions at speed and then leaves it standing. Setting
 * pad_alert, as hostage_controller does, takes over every frame: the running animation starts and
 * the pedestrian runs toward run_at_point at run_speed, with no stop condition even after it
 * arrives.
 */
using UnityEngine;

public class padestarian_moving : MonoBehaviour {

	public 	Transform[]	moving_positions;

	public float	run_speed = 2.5f;
	public float	speed	=	1f;

	public GameObject	run_at_point;
	
	[HideInInspector]
	public  bool	pad_alert;

	int	condition;
	int	target_index;

	bool	is_moving;

	GameObject	instant_obj;

	int	rand;

	//--------

	void Start () 
	{

		condition	= moving_positions.Length;
		// target_index starts at 1, so the first point is skipped and at least two positions are
		// needed.
		target_index++;

		is_moving	= true;
	
	}
	
	void Update () 
	{

		// The walk needs both is_moving and no alert, so an alert overrides the walk whether or
		// not it has ended.
		if(is_moving &&  !pad_alert)
		{
			//---move
			
			float	step		= speed*Time.deltaTime;
			
			gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position , moving_positions[target_index].position , step);
			gameObject.transform.LookAt(moving_positions[target_index]);

			float dist = Vector3.Distance(gameObject.transform.position , moving_positions[target_index].position);

			//---change target
			if(dist<=0.1f)
			{
					// Example with 3 points: indexes 1 and 2 are visited, then the index reaches 3
					// and the pedestrian stays at point 2.
					target_index++;
						// After the last point target_index goes back to 0 and walking stops.
						if(target_index>=	moving_positions.Length)
						{
							target_index=0;
							is_moving	= false;
						}
			}
		}
		else if(pad_alert)
		{

			gameObject.GetComponent<Animator>().SetBool("running" , true);

			//---set
			float	step		= run_speed*Time.deltaTime;
			gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position , run_at_point.transform.position 
			                                                    , step);
			gameObject.transform.LookAt(run_at_point.transform.position);


			float dist = Vector3.Distance(gameObject.transform.position , run_at_point.transform.position);


		}



	
	}
}
