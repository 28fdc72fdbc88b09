using UnityEngine;

/// <summary>
/// Moves straight to a fixed point and applies damage on arrival; the target must be set right
/// after spawning.
/// </summary>
public class simple_bullet_mover : MonoBehaviour {


	Vector3	final_target;
	GameObject	final_gb;


float bullet_damage_value = 10f;
	public float speed_of_bullet =	1000f;
	// Use this for initialization
	void Awake () {
	
	}
	
	void Start () {
	}

	void Update()
	{
		// Stops while paused; MoveTowards never overshoots, so the exact equality check below is
		// reached.
		if (Time.timeScale<=0) return;

		transform.position =			Vector3.MoveTowards(transform.position , final_target , speed_of_bullet * Time.deltaTime);

		//---now if the position is same of final target then destroy
		if(transform.position==final_target)
		{
			manipulate_final_effect();
		}
		
	}
	
	public void set_final_target(Vector3 target_to_set)
	{
		final_target	=	target_to_set;
		transform.LookAt(final_target);

	}

	public void set_final_gb(GameObject gb_to_set)
	{
		// A null argument keeps the earlier target; with no target the bullet is destroyed at the
		// point and deals no damage.
		if(gb_to_set!=null)

		final_gb	= gb_to_set;
	}
	
	public void manipulate_final_effect()
	{
		if(final_gb!=null && final_gb.tag=="enemy")
		{
			// Damage comes from bullet_manager at hit time, so the 10 default is always replaced
			// for enemies.
			bullet_damage_value	= bullet_manager.Instance.bullet_damage_capacity;

			final_gb.SendMessage("damage_is" , bullet_damage_value);
		}

		Destroy(gameObject);
	}
	
	
}
