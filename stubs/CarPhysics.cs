// Stand-in for the car-physics package (not rebuilt): no physics, only the members the scripts read.
using UnityEngine;

public class AxisCarController : MonoBehaviour {
	public float steering;

	void Update () {
		steering = Input.GetAxisRaw("Horizontal");
	}
}

public class MobileCarController : MonoBehaviour {
}

/// <summary>dragForce is 0 for a car at rest.</summary>
public class AerodynamicResistance : MonoBehaviour {
	public float dragForce;
}

public class CarCameras : MonoBehaviour {
	public float distance, height, yawAngle, pitchAngle;
}
