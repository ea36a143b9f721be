using UnityEngine;

public class PanelSwipe : MonoBehaviour {

	/// <summary>
	/// Pans the panel horizontally by one-tenth of the first touch's movement.
	/// </summary>
	private float speed =0.1f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.touchCount >0)
		{
		if(Input.GetTouch(0).phase == TouchPhase.Moved) {
				
			var pos =Input.GetTouch (0).deltaPosition;
transform.Translate(pos.x * speed,0,0);
		}

		}
		
	}
}
