using UnityEngine;

/// <summary>
/// Plays the named clip on this object's Animation component when fade_in is called.
/// </summary>
public class fade : MonoBehaviour {
    Animation anim;
    public string anim_name = string.Empty;
    // Use this for initialization
    void Start () {
        anim = gameObject.GetComponent<Animation>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public void fade_in()
    {
        anim.CrossFade(anim_name);
    }
}
