/*
 * Shows the assigned help screen on OpenHelp and hides it on CloseHelp.
 */
using UnityEngine;

public class OpenHelpScreen : MonoBehaviour {
	
	public GameObject HelpScreen;

	void OpenHelp () {
		HelpScreen.SetActive(true);
	}

	
	void CloseHelp () {
		HelpScreen.SetActive(false);
	}

}
