/*
 * Counts ad-worthy game events against a stored frequency and reports when an interstitial may be
 * shown. Start keeps the object alive across scene loads and defers setup to lateStart. lateStart
 * copies the ad unit ids from ExitPause, seeds a default frequency, and starts a coroutine that
 * can replace the frequency with a value from a remote JSON config. The static counter and the
 * loaded and visible flags are shared by every caller; the load, fail and close handlers update
 * the two flags.
 */
using UnityEngine;
using System.Collections;

public class MopubAds : MonoBehaviour
{
    private static string _bannerAdUnitId = string.Empty;
    private static string _interstitialAdUnitId = string.Empty;
    public static bool interStitVisible = false;
    public static int interstitialCounter;
    /// <summary>
    /// Stored in PlayerPrefs under "InterstitFreq". A value of 0 means unset, and every write is
    /// saved at once.
    /// </summary>
    public static int InterstitFreq
    {
        get
        {
            return PlayerPrefs.GetInt("InterstitFreq", 0);
        }
        set
        {
            PlayerPrefs.SetInt("InterstitFreq", value);
            PlayerPrefs.Save();
        }
    }
    
    private static bool isInterstitialLoaded = false;

    public static bool isInterstitialGonnaShow()
    {
        // True one event before a show would happen, and only while an ad is loaded. With a
        // frequency of 3, that is when the counter is 2.
        return (isInterstitialLoaded && interstitialCounter == InterstitFreq - 1);
    }
    /// <summary>
    /// With a frequency of 3, calls 1 and 2 return false, and call 3 resets the counter to 0. Call
    /// 3 returns true only if an ad is loaded; the counter resets even when none is loaded.
    /// </summary>
    public static bool InterstitialEventOccurred()
    {
        
        interstitialCounter++;
     
        Debug.Log("INST Counter bb: " + interstitialCounter);
        if (interstitialCounter == (InterstitFreq - 1))
        {
            Debug.Log("Loading Ad From Server");
            Debug.Log("Requesting Ad bb");
            Debug.Log("interstitial ad requsted bb: ");
        }
        else if (interstitialCounter >= InterstitFreq)
        {
            interstitialCounter = 0;
            Debug.Log("Show Ad bb" + isInterstitialLoaded);
            if (isInterstitialLoaded)
            {
                Debug.Log("bb Show Ad  In condition");
                interStitVisible = true;
                return true;
            }
        }
        Debug.Log("Counter bb" + interstitialCounter);
        return false;
    }


    private static void OnInterstitialFailed()
    {
        interStitVisible = false;
        isInterstitialLoaded = false;
    }

    private static void OnInterstitialLoaded()
    {
        isInterstitialLoaded = true;
    }

    private static void OnInterstitialClosed()
    {
        interStitVisible = false;
        isInterstitialLoaded = false;
    }
    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(gameObject);
        Invoke("lateStart", 0.01f);
    }
    void lateStart()
    {
        _bannerAdUnitId = ExitPause.ADBANNER_API;
        _interstitialAdUnitId = ExitPause.INTERSTITIAL_API;
        if (InterstitFreq == 0)
        {
            // A stored 0 is treated as unset, so a frequency of 3 is used until the config
            // supplies another value.
            InterstitFreq = 3;
        }
        StartCoroutine("FetchInterstitFreq");
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            
        }
    }
    void onAdLoaded()
    {

    }

    IEnumerator FetchInterstitFreq()
    {

        WWW req = new WWW("http://s01.ads-config.example/games/init?game_id=mtp3d_android");

        yield return req;
        // On a request error nothing changes and the stored frequency stays.
        if (req.error == null)
        {

            Hashtable reqData = (Hashtable)MyMiniJSON.jsonDecode(req.text);
            Hashtable result = reqData["result"] as Hashtable;
            if (result != null)
            {
                int newFreq = InterstitFreq;
                if (result["interstitial_freq "] != null)
                {
                    // TryParse writes 0 into newFreq on failure, but the value is stored only when
                    // parsing succeeds.
                    bool isInt = int.TryParse(result["interstitial_freq "].ToString().Trim(), out newFreq);
                    if (isInt)
                    {
                        InterstitFreq = newFreq;
                    }
                }

            }
        }
    }



}
