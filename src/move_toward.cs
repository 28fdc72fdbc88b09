/*
 * Walks the object along moving_positions at speed, facing the current point, and advances once it
 * is within 0.2 units. After the last point it stops, sets the argu animator flag and, four
 * seconds later, reports a lost game through the GameManager on the ingamegui object.
 */
using UnityEngine;

public class move_toward : MonoBehaviour 
{
	
	//---public
	public	float	speed		=	0.5f;

	public	Transform[]	moving_positions;


	//---
	bool is_moving;


	//---
	int target_index;
	
	//---
	void Start()
	{
		// Start raises target_index to 1 straight away, so moving_positions[0] is never walked to.
		set_target();

	}
	
	//---
	void Update()
	{

		if(is_moving)
		{
			//---move
			float	step		= speed*Time.deltaTime;
			
			gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position , moving_positions[target_index].position , step);
			gameObject.transform.LookAt(moving_positions[target_index]);
			
			//---get
			float	dist		= Vector3.Distance(gameObject.transform.position , moving_positions[target_index].position);
			
			//---change target
			if(dist<=0.2f)
			{	is_moving	= false;
				
				set_target();
			}
		}



	}


	public void set_target()
	{
		
		// Example: with 3 points, arriving at index 2 meets 2 >= 2 and ends the walk; with a
		// single point, the first call from Start already ends it.
		if(target_index	>=	moving_positions.Length	-	1 )
		{
			is_moving	= false;	
			target_index	=	0;

			GetComponent<Animator>().SetBool("argu" , true);
			
			// Invoke finds end_call by its name, so renaming that method silently stops the
			// delayed call.
			Invoke("end_call" , 4f);
		}
		else
		{	target_index++;	
			
			is_moving =true;
			
		}
	}
	public void end_call()
	{
		GameObject.FindGameObjectWithTag("ingamegui").GetComponent<GameManager>().game_lost_called();


	}
}
