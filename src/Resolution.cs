/*
 * Letterboxes or pillarboxes the attached camera so its viewport keeps a 5:3 aspect inside any
 * screen.
 */
using UnityEngine;

public class Resolution : MonoBehaviour {
	
	public float targetaspect;
	public float windowaspect;
	public float scaleheight;
	public bool entered ;
	
	// Use this for initialization
	void Start () {
		targetaspect = 5.0f / 3.0f;
		changeres();
		 
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void changeres(){
		 windowaspect = (float)Screen.width / (float)Screen.height;
		 float scaleheight = windowaspect / targetaspect;
		 Camera camera = GetComponent<Camera>();
		
		// On a 4:3 screen, 1.333 / 1.667 gives 0.8, so the viewport is 80% tall and starts at y
		// 0.1. An exact 5:3 screen matches neither branch and leaves the rect unchanged.
		if (scaleheight < 1.0f)
		{
			Rect rect = camera.rect;
			
			rect.width = 1.0f;
			rect.height = scaleheight;
			rect.x = 0;
			rect.y = (1.0f - scaleheight) / 2.0f;
			
			camera.rect = rect;
		}
		else if (scaleheight > 1.0f) // add pillarbox
		{
			// On a 16:9 screen, 1.778 / 1.667 gives 1.067, so the viewport is 0.9375 wide and
			// starts at x 0.03125.
			float scalewidth = 1.0f / scaleheight;
			
			Rect rect = camera.rect;
			
			rect.width = scalewidth;
			rect.height = 1.0f;
			rect.x = (1.0f - scalewidth) / 2.0f;
			rect.y = 0;
	
			camera.rect = rect;
		}
	}
}
