using UnityEngine;

public class ExitPause : MonoBehaviour {
	
	/// <summary>
	/// Ad unit ids read by MopubAds; none is known, so they stay empty.
	/// </summary>
	public static string ADBANNER_API = "";
	public static string INTERSTITIAL_API = "";
	public GameObject popup;

	/// <summary>
	/// Shows the no-network popup of the ExitPause in the scene.
	/// </summary>
	public static void NoNetworkpopup(){
		ExitPause exit = FindObjectOfType(typeof(ExitPause)) as ExitPause;
		if(exit != null)
			exit.popup.SetActive(true);
	}
}
