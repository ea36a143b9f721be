/*
 * Drives a sound toggle made of an on object and an off object. Each frame, the static switching
 * flag picks which of the two is visible, so every instance shows the state of the last click.
 * Clicking the "ON" button turns sound off and clears SoundController.isplayed; clicking "OFF"
 * does the reverse. Hovering tints the material, and leaving restores white.
 */
using UnityEngine;

public class Onoffsound : MonoBehaviour {
	
private static Onoffsound instance;
public string button;
	public GameObject on;
	public GameObject off;
	public SoundController sound;
	public static bool switching =true;

	// Use this for initialization
	
	private Color initialColor;
	void Start () {
		
		initialColor = new Color32(255,255,255,255);
	}

	void OnMouseOver() {
			renderer.material.color = new Color32(204, 149, 149,255);
		}
		
	void OnMouseExit() {
				renderer.material.color = initialColor;
   			}
    
void Update()
    {
		if(switching == false)
		{
				on.SetActive(false);
				off.SetActive(true);
		
		
		}
			else  if(switching == true ){
				on.SetActive(true);
				off.SetActive(false);

		}
		// Once a match is won or lost, isplayed is forced false every frame, whatever the toggle
		// shows.
		if(MatchManager .wingame ==true || MatchManager.lostgame ==true)
		{
			SoundController.isplayed = false;
		}

    }

void OnMouseDown()
    {
	if(button =="ON")
		{
			on.SetActive(false);
			off.SetActive(true);
			switching = false;
			SoundController.isplayed = false; 

		}
		if(button =="OFF")
		{
			on.SetActive(true);
			off.SetActive(false);
			switching=true;
			SoundController.isplayed = true; 
		}
    }	



}
