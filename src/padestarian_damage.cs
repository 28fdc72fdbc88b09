/*
 * Handles a pedestrian's death: died_actions stops its padestarian_moving script, plays the died
 * animation and retags it dead_soldier, then alerts each enemy_soldier that carries running_alert
 * and requests the spotted voice. start_view shows the environment camera and reports a lost game.
 */
using UnityEngine;

public class padestarian_damage : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void died_actions()
	{
		//---well not to let him move



			gameObject.GetComponent<padestarian_moving>().enabled	=	false;
			GetComponent<Animator>().SetBool("died" , true);
			// After the retag, searches for the object's earlier tag no longer find it.
			gameObject.tag	=	"dead_soldier";

			GameObject[]	list = GameObject.FindGameObjectsWithTag("enemy_soldier");

			foreach (GameObject soldier in list)
			{
				// Soldiers without running_alert are skipped rather than failing.
				if(soldier.GetComponent<running_alert>()!=null)
				{
					soldier.GetComponent<running_alert>().is_alert =true;
				}
			}
			
			if(GameObject.FindGameObjectWithTag("interactive_sound")!=null)
			{
				GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_you_spotted");
			}


	}


	public void blood_effect()
	{

	}

	public void start_view()
	{	

		GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>().cam_obj.SetActive(true);
		GameObject.FindGameObjectWithTag("ingamegui").GetComponent<GameManager>().game_lost_called();


	}

}
