/*
 * Tracks rate-us prompts in PlayerPrefs "ratecounter": the first call creates it at 0, and later
 * calls add one until it reaches 3.
 */
using UnityEngine;

public class rateuscount : MonoBehaviour {
    public ExitPause rate;
	// Use this for initialization
	void Start () {
        rate = FindObjectOfType(typeof(ExitPause)) as ExitPause;
	}


    public static void ShowRateUsPopUps(){
        if (!PlayerPrefs.HasKey("ratecounter")){
            PlayerPrefs.SetInt("ratecounter",0);
        }else{
            if (PlayerPrefs.GetInt("ratecounter")<3){
                PlayerPrefs.SetInt("ratecounter", PlayerPrefs.GetInt("ratecounter")+1);
            }
        }
    }
}
