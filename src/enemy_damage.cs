using UnityEngine;

public class enemy_damage : MonoBehaviour {

	public float	health = 100f;

	/// <summary>
	/// Sent by simple_bullet_mover on a hit; at 0 or below the enemy dies.
	/// </summary>
	public void damage_is(float damage)
	{
		health	-=	damage;

		if(health <= 0)
		{
			GetComponent<Animator>().SetBool("died" , true);
			// The new tag removes this body from searches for its former tag.
			gameObject.tag	=	"dead_soldier";
		}
	}

}
