/*
 * Fetches the promo init JSON, copies its interstitial frequency into MopubAds.InterstitFreq, and
 * keeps the promo click URL. A click opens that URL when online, or shows the no-network popup
 * when offline.
 */
using UnityEngine;
using System.Collections;

public class Inters_Yoyo : MonoBehaviour {
private WWW wwwUrl;
private string Click_Url;
	void Start () {
		ImplementInterstitial();
	}
private void ImplementInterstitial(){
		StartCoroutine("ImplementInters");
	}
		
	private IEnumerator ImplementInters(){
		WWW req = new WWW ("https://s01.promohost.example/games/init?game_id=mtp3d_android"); 
		yield return req;	
		 	
		if (req.error == null) {
			Hashtable reqData = (Hashtable) MyMiniJSON.jsonDecode (req.text);  
			Hashtable result = reqData ["result"] as Hashtable;
			Hashtable promo = result ["ingame_promo"] as Hashtable;
			if (result != null) {
				int newFreq = MopubAds.InterstitFreq;
				// The lookup key ends with a space, so the JSON key must match it exactly.
				if (result ["interstitial_freq "] != null){
				// On failure TryParse sets newFreq to 0, so it is written back only when isInt is
				// true; for example " 5 " trims to 5 and is stored.
				bool isInt = int.TryParse (result ["interstitial_freq "].ToString ().Trim (), out newFreq);
					if (isInt){
   						  MopubAds.InterstitFreq = newFreq;
				}

				}	
			}
			// Click_Url stays null until this request has succeeded.
			Click_Url = promo ["click_url"].ToString();
			
		}
	}

void OnMouseDown(){
		if(Application.internetReachability != NetworkReachability.NotReachable)
			Application.OpenURL(Click_Url);
		else 
			ExitPause.NoNetworkpopup();
	}

}
