/*
 * Sends this device's registration id to a push host and shows a badge count on screen.
 * onRegistrationReceived builds a query string into regURL and then starts RegDeviceForPush, which
 * sends it. onNotificationReceived reads the badge count, may open the payload's URL, and redraws
 * the badge. Start and regaining focus also redraw it. The badge stays hidden once isBadgeCleared
 * has been stored as nonzero.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using System.Collections.Generic;

public class GooglePNS:MonoBehaviour
{
	public static bool ShouldShowBadge=true; 
	
	private const string host = "androidpns.pushhost.example/android_devices/add";
	
    private const string pnsID           = "43";
    private const string pnsEnvironment  = "production";
    private const string pnsAppVersion   = "1.0";
	
    private string regURL;
	
	public GameObject Badge;
	public TextMesh BadgeNo;
	
	int isBadgeCleared;
	int badgeCount;
	
	void Awake() {
		
	}
	
	void Start()
	{
		isBadgeCleared=PlayerPrefs.GetInt("isBadgeCleared",0);
		
		showBadge();
	}
	
	void onNotificationReceived(Dictionary<string, object> jsonDict)
	{
	  	// The payload must contain both badge and open_url, and int.Parse throws if badge is not a
	  	// whole number.
	  	badgeCount=int.Parse(jsonDict["badge"].ToString());
		string url=jsonDict["open_url"].ToString();

		
		if(!string.IsNullOrEmpty(url) && ShouldShowBadge){
			Application.OpenURL(url);
		}

		showBadge();
	}
	
	void onRegistrationReceived(string regID)
    {  
        StringBuilder sb = new StringBuilder();
        sb.AppendFormat("?registration_id={0}", WWW.EscapeURL(regID));
        sb.AppendFormat("&app_id={0}", WWW.EscapeURL(pnsID));
        sb.AppendFormat("&app_version={0}", WWW.EscapeURL(pnsAppVersion));
        sb.AppendFormat("&apns_env={0}", WWW.EscapeURL(pnsEnvironment));
        regURL = sb.ToString();
        StartCoroutine("RegDeviceForPush");
    }
	
    IEnumerator RegDeviceForPush() {
		string httpMethod="http://" + host + regURL;

        // Passing a body makes WWW send a POST, and that body is the same query string that is
        // also appended to the URL.
        WWW w = new WWW(httpMethod, System.Text.Encoding.UTF8.GetBytes(regURL));
        yield return w;
    }
	
	public void showBadge()
	{
		Badge.SetActive(badgeCount>0 && isBadgeCleared==0);
		BadgeNo.text=badgeCount.ToString();
	}
	
	void OnApplicationFocus(bool focus){
		if(focus){
			showBadge();
		}
	}

	void OnEnable() {
	}
	
	void  OnDisable() {
		
	}
	
}
