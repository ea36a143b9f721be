/*
 * Hides this object once the stars stored under lvl1 to lvl20 add up to 35 or more; below that it
 * stays visible.
 */
using UnityEngine;

public class TimeTrialButton : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
        int totalstars = 0;
        for (int i = 1; i < 21; i++)
        {
            string levelStar = "lvl" + i.ToString();
            int val = PlayerPrefs.GetInt(levelStar);
            totalstars += val;
        }
        if (totalstars >= 35)
            gameObject.SetActive(false);
	}
}
