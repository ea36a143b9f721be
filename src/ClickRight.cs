/*
 * Clicking this object's collider slides the levels transform sideways by direction times 18
 * units.
 */
using UnityEngine;

public class ClickRight : MonoBehaviour {

	public Transform levels;
	public int direction;
	void Start () {
	
	}

	void OnMouseDown () {
		// For example, direction -1 moves levels 18 units left per click.
		levels.position += new Vector3(direction*18,0,0);
	}
}
