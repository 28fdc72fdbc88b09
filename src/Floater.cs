using UnityEngine;

public class Floater : MonoBehaviour {
	//We need to have the height of the water
	public float waterLevel;

	//This represents how much water our object can displace
	public float floatHeight;

	//X y z center of buoyancy
	//When hte forces are being applied to the float item, it's the point it's pushed towards.
	//X y z are offsets from the current objects transform, and should be measured from the center of the container
	public Vector3 buoyancyCentreOffset;

	//This way we can avoid simply interacting with Y
	//We are going to smoothly cancel out any the force being applied to it.
	//Normal to beuancy
	public float bounceDamp;

	void FixedUpdate () {
		Vector3 actionPoint = transform.position + transform.TransformDirection(buoyancyCentreOffset);

		// 1 at floatHeight below waterLevel-free: 1 when the action point sits at waterLevel, 0 at
		// floatHeight above it, so force applies only below that height.
		float forceFactor = 1f - ((actionPoint.y - waterLevel) / floatHeight);

		if (forceFactor > 0f) {
			// Upward velocity reduces the lift by bounceDamp times that speed, damping the
			// bobbing.
			Vector3 upLift = -Physics.gravity * (forceFactor - GetComponent<Rigidbody>().velocity.y * bounceDamp);
			GetComponent<Rigidbody>().AddForceAtPosition(upLift, actionPoint);
		}
	}
}
