/*
 * Turns off shadow casting and shadow receiving on each active MeshRenderer once at start, then
 * destroys the MeshColliders, first those on renderer objects and then any others the second
 * search finds.
 */
using UnityEngine;

public class env_component_toner : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		//---mesh renderers
		MeshRenderer[]	all_renderers = GameObject.FindObjectsOfType(typeof(MeshRenderer)) as MeshRenderer[];


		foreach (MeshRenderer comp in all_renderers)
		{
			comp.shadowCastingMode 	= UnityEngine.Rendering.ShadowCastingMode.Off;
			
			comp.receiveShadows = false;

			if(comp.gameObject.GetComponent<MeshCollider>()!= null)
			{
				Destroy(comp.gameObject.GetComponent<MeshCollider>());
			}
		}
		//---meshcomponents
		MeshCollider[]	all_mesh_colliders = GameObject.FindObjectsOfType(typeof(MeshCollider)) as MeshCollider[];

		// Destroy takes effect at the end of the frame, so this search can still return colliders
		// already queued for removal above.
		foreach (MeshCollider comp in all_mesh_colliders)
		{
			Destroy(comp);
		}




	}
	

}
