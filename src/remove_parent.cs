using UnityEngine;

public class remove_parent : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Detaches at start so the object keeps its world position and no longer follows its
		// former parent.
		transform.parent = null;
	}
	
	
}
