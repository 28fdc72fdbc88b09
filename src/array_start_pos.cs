using UnityEngine;

/// <summary>
/// On the level's env object (tag "env"): cam_obj is the view that the fail sequences switch on.
/// </summary>
public class array_start_pos : MonoBehaviour {

	public GameObject	cam_obj;
}
