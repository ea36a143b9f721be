/*
 * Keeps one instance alive across scenes. That instance fetches the promo init JSON, updates
 * MopubAds.InterstitFreq from it, and then downloads the promo image into the static wwwUrl, where
 * Inter_YoyoHeadImage reads it. Copies created by reloading a scene destroy themselves in Awake,
 * so only the first instance starts a download.
 */
using UnityEngine;
using System.Collections;

public class Inters_YoyoImageCache : MonoBehaviour {
    
	public static WWW wwwUrl; 
	private static Inters_YoyoImageCache instance;
	public static bool bUrlLoad;
	
	void Awake(){
		// A second copy leaves before it can reset bUrlLoad or start another download.
		if(instance != null && instance != this)
	    {
	      Destroy(this.gameObject);
	      return;
		}
		DontDestroyOnLoad(this.gameObject);
		instance =  this;
		bUrlLoad = false;
		StartCoroutine("LoadImage");    
	}

	
	IEnumerator LoadImage(){
		WWW req = new WWW ("https://s01.promohost.example/games/init?game_id=mtp3d_android"); 
		yield return req;	
		 	
		if (req.error == null) {
			Hashtable reqData = (Hashtable) MyMiniJSON.jsonDecode (req.text);  
			Hashtable result = reqData ["result"] as Hashtable;
			Hashtable promo = result ["ingame_promo"] as Hashtable;
			if (result != null) {
				Debug.Log("StartYOYo");
					int newFreq = MopubAds.InterstitFreq;
				// The key ends with a space, and a failed TryParse leaves newFreq at 0, which is
				// why the value is written back only when isInt is true.
				if (result ["interstitial_freq "] != null){
				bool isInt = int.TryParse (result ["interstitial_freq "].ToString ().Trim (), out newFreq);
					if (isInt)
   						  MopubAds.InterstitFreq = newFreq;
				}	
			}
			wwwUrl = new WWW(promo ["image_url"].ToString());
           	yield return wwwUrl;
			Debug.Log("Image Loaded"+promo ["image_url"].ToString()+".     ."+wwwUrl);
			// Set only after the image request has finished without error, so Inter_YoyoHeadImage
			// can read wwwUrl.texture once this is true.
			bUrlLoad = wwwUrl.error == null;
		}
	}
}
