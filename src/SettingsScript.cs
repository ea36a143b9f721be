using UnityEngine;

public class SettingsScript : MonoBehaviour {
	
	public GameObject settingsScreen;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
void OpenGarage () {

		// Loads the garage over this scene, then removes the settings screen.
		Application.LoadLevelAdditive("Garage");

		Close();
	}

	void Close () {
		Destroy(settingsScreen);
	}
}
