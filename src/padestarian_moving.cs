using UnityEngine;

/// <summary>
/// Walks the positions once, from index 1, and then stands still; once pad_alert is set it runs to
/// run_at_point instead.
/// </summary>
public class padestarian_moving : MonoBehaviour {

	public 	Transform[]	moving_positions;

	public float	run_speed = 2.5f;
	public float	speed	=	1f;

	public GameObject	run_at_point;
	
	[HideInInspector]
	public  bool	pad_alert;

	int	condition;
	int	f;

	bool	is_moving;

	GameObject	instant_obj;

	int	rand;

	//--------

	void Start () 
	{

		condition	= moving_positions.Length;
		// f starts at 1, so the first point is skipped and at least two positions are needed.
		f++;

		is_moving	= true;
	
	}
	
	void Update () 
	{

		if(is_moving &&  !pad_alert)
		{
			//---move
			
			float	step		= speed*Time.deltaTime;
			
			gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position , moving_positions[f].position , step);
			gameObject.transform.LookAt(moving_positions[f]);

			float dist = Vector3.Distance(gameObject.transform.position , moving_positions[f].position);

			//---change target
			if(dist<=0.1f)
			{
					f++;
						// After the last point f goes back to 0 and walking stops.
						if(f>=	moving_positions.Length)
						{
							f=0;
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
