using UnityEngine;

/// <summary>
/// Makes the level's car the current one when it wakes.
/// </summary>
public class CarSelection : MonoBehaviour {
	
	public static GameObject currentcar;

	void Awake () {
		currentcar = gameObject;
	}
}
