// Stand-in for the ad service's banner (not rebuilt): it logs and keeps whether the banner is shown.
using UnityEngine;

public class CustomGoogleAd : MonoBehaviour {
	public bool shown;

	public void showIngameAd () {
		shown = true;
		Debug.Log("Ad banner shown");
	}

	public void hideIngameAd () {
		shown = false;
		Debug.Log("Ad banner hidden");
	}
}
