/*
 * Shows one of two sound buttons and stores the choice in PlayerPrefs "Sound", where 1 means on
 * and is the default. SoundOn and SoundOff set the global AudioListener volume to 1 or 0 and swap
 * which button is visible.
 */
using UnityEngine;

public class SoundScript : MonoBehaviour {

	public GameObject On;
	public GameObject Off;
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("Sound",1) == 0){
			Off.gameObject.SetActive(true);
		}
		else {
			On.gameObject.SetActive(true);
		}
	}


	void SoundOn () {
		
		AudioListener.volume = 1;
		On.gameObject.SetActive(true);
		Off.gameObject.SetActive(false);
		PlayerPrefs.SetInt("Sound" , 1);
	}
	void SoundOff () {
		AudioListener.volume = 0;
		On.gameObject.SetActive(false);
		Off.gameObject.SetActive(true);
		PlayerPrefs.SetInt("Sound" , 0);	
	}
}
