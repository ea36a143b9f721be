/*
 * Scores a finished level from carparkcontrol's time and health, and converts the score into one
 * to three stars. It shows the matching star objects and stores the best score, the best stars, a
 * level unlock flag and the total stars in PlayerPrefs. Scoremanager starts a chain:
 * highscorecheck, then checkstar, then storestars, and finally checklevellock. The thresholds
 * percentage and centpercentage are static and not assigned in this class. While both are 0, any
 * non-negative score earns 3 stars.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
	public int healthLost;
	public int maxHealth;
	public int healthRemaining;
	public int timetaken;
	public static int finalscore;
	public int highscore;

	public int timeScore;
	public string levelname;
	public string levelstar;
    public string levellock;
	public GUIText scoredisplay;
	public static int stars;
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;
   public static int levelcount;
   public static int centpercentage;
   public static int percentage;

	// Use this for initialization
	void Start ()
	{
		maxHealth = 3;
        levelcount = 0;
        stars = 0;
	}

	public void Scoremanager (int levelNumber)
	{

        // Elapsed seconds are the level's total time minus the time left.
        timetaken = carparkcontrol.totalTime - carparkcontrol.time;
        healthRemaining = carparkcontrol.healthCount;
        // Each second under 600 is worth 10 points; taking longer than 600 seconds gives a
        // negative score.
        timeScore = (600 - timetaken) * 10;
        // Rounded to the nearest point: 299 seconds taken, level 2, 2 hits gives 6020/3 = 2007.
        finalscore = (int)Mathf.Round(timeScore * levelNumber / (healthRemaining + 1f));
        if (finalscore < percentage)
        {
            stars=1;
        }
        else if (finalscore >= percentage && finalscore < centpercentage )
        {
            stars=2;
        }
        else if (finalscore >= centpercentage)
        {
            stars=3;
        }

        highscorecheck (levelname);
        
	}

    void highscorecheck(string level)
    {
        // GetInt returns 0 for a missing key, so the first positive score for a level is always
        // saved.
        if (finalscore > PlayerPrefs.GetInt(level))
        {
            PlayerPrefs.SetInt(level, finalscore);
            PlayerPrefs.Save();
        }
        checkstar();
    }
    void checkstar()
    {
        // levelcount is always 1 at this point, so the unlock flag is written as 1.
        levelcount = 1;
        switch (stars)
        {
            case 1:
                star1.SetActive(true);
 
                break;
            case 2:
                star1.SetActive(true);
                star2.SetActive(true);
                break;
            case 3:
                star1.SetActive(true);
                star2.SetActive(true);
                star3.SetActive(true);
                break;
            default:
                // LEAVE IT
                break;
        }
        storestars(levelstar);
        // The lock key is written only while it still reads 0, so an unlocked level stays
        // unlocked.
        if (PlayerPrefs.GetInt(levellock) == 0)
        {
            checklevellock();
        }
        
    }
    void checklevellock()
    {
        
        PlayerPrefs.SetInt(levellock, levelcount);
        PlayerPrefs.Save();
        
    }
    void storestars(string star)
    {
        // The comparison is >=, so a stored star count is only ever replaced by an equal or higher
        // one.
        if (stars >= PlayerPrefs.GetInt(star))
        {
            PlayerPrefs.SetInt(star, stars);
            PlayerPrefs.Save();
        }
        int totalstar = 0;
        // The total sums the keys lvl1 to lvl20, so the stars stored above are counted only when
        // levelstar follows that naming.
        for (int i = 1; i < 21; i++)
        {
            string levelStar = "lvl" + i.ToString();
            int stval = PlayerPrefs.GetInt(levelStar);
            totalstar += stval;

        }
        // No Save follows directly; the value reaches disk at the next PlayerPrefs.Save, such as
        // the one in checklevellock.
        PlayerPrefs.SetInt("totalStars", totalstar);
       
    }
   
    
}
