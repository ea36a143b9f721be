/*
 * Toggles between the mode list and the help panel; TotalStars follows Modes, and Modes.activeSelf
 * decides which way the toggle goes.
 */
using UnityEngine;

public class ModeSelectHelp : MonoBehaviour {


	public GameObject Modes;
	public GameObject Help;
	public GameObject TotalStars;
	
	void ToggleHelp(){
		if(Modes.activeSelf)
		{
			Modes.SetActive(false);
			Help.SetActive(true);
			TotalStars.SetActive(false);
		}else{
			Modes.SetActive(true);
			Help.SetActive(false);
			TotalStars.SetActive(true);
		}
	}
}
