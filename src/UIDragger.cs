/*
 * While UIController's drag mode is on, dragging moves this object to the mouse position seen
 * through the HUD camera. The position is clamped to 5–95% of the screen width and to between 5%
 * and 1/2.4 (about 42%) of the height, at depth 1.
 */
using UnityEngine;

public class UIDragger : MonoBehaviour {

	public Camera HUDCAM;
	public UIController UIC;
	// Use this for initialization
	void Start () {
	
	}

void OnMouseDrag () {
		if(UIC.draggable){
		transform.position = HUDCAM.ScreenToWorldPoint (new Vector3 ( Mathf.Clamp (
		Input.mousePosition.x, 	Screen.width/20 , Screen.width*0.95f), Mathf.Clamp (Input.mousePosition.y, Screen.height/20,
		Screen.height/2.4f),1));
		}
		
}

}
