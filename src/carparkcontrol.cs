/*
 * Runs one parking round. Start reads the level number from the scene name, and levelcheck sets
 * the time budget and score thresholds. Once a key is pressed, time counts down each second.
 * Obstacle hits step through three health sprites, and one-second polls check whether all four
 * wheel checks report parked while drag is low. A win or loss is ended by messaging target with
 * gamewin or gamelost. Level 21 is a chain of time-trial spots: busparked advances spot by spot,
 * and isReverseParked adds a heading check for each spot.
 */
using UnityEngine;
using System.Collections;

public class carparkcontrol : MonoBehaviour
{
	public busstopcntrl wheel1;
	public busstopcntrl1 wheel2;
	public busstopcntrl2 wheel3;
	public busstopcntrl3 wheel4;
	public AerodynamicResistance force;
	/// <summary>
	/// Set by checkbusparked when the bus is accepted as parked; busparked clears it again.
	/// </summary>
	private bool parked;
	public MobileCarController mcc;
	/// <summary>
	/// Number of counted obstacle hits; Update turns a count of 3 into a "Damage" loss.
	/// </summary>
	public static int healthCount;
	public SpriteRenderer healthbar1;
	public SpriteRenderer healthbar2;
	public SpriteRenderer healthbar3;
	public static bool gameover;
	/// <summary>
	/// Remaining seconds, lowered by counttime; being static, it keeps its value until levelcheck
	/// writes it again.
	/// </summary>
	public static int time;
	/// <summary>
	/// Starting budget, copied from time right after levelcheck.
	/// </summary>
	public static int totalTime;
	public int minute;
	public int seconds;
	public ScoreManager score;
	public GameObject target;
	private MatchManager M;
	
	public static int levelIndex;
	/// <summary>
	/// Mirrors timeTrialSpotNo after each completed time-trial spot.
	/// </summary>
	public static int ttsn = 1;
    private int levelnumber;
	public static bool timemode;
	public GUIText timed;
	/// <summary>
	/// When true, an obstacle hit costs health; it is false during the 3-second grace period after
	/// a hit.
	/// </summary>
	public bool damaged;
    
	public GameObject area;
	public string res;
    /// <summary>
    /// Index into timeTrialParkingSpots; in level 21 it runs from the current spot up to 11.
    /// </summary>
    public int timeTrialSpotNo;
    public GameObject[] timeTrialParkingSpots;
    public DirectionScript ds;
    public TimerScript timers;
    public bool reset;

    private bool starttimer;
    
    void Awake () {
	}

    void Start ()
    {
        // Everything after the first three characters must be an integer, e.g. "lvl12" gives 12;
        // otherwise int.Parse throws.
        levelnumber = int.Parse (Application.loadedLevelName.Substring (3));

        starttimer = false;
        Time.timeScale = 1;
        if (levelnumber != 21) {
            timemode = true;
        } else {
            timemode = false;
        }
        // Starts true so the first obstacle hit counts.
        damaged = true;
        res = " ";
        M = FindObjectOfType (typeof(MatchManager)) as MatchManager;
        // gamewin and gamelost messages go to this object, falling back to the MatchManager's.
        if (target == null) {
            target = M.gameObject;
        }
        healthCount = 0;
        gameover = false;
        levelcheck ();
        // Must follow levelcheck, which is what sets time.
        totalTime = time;

        // Each poll first runs one second after Start and is cancelled separately later.
        InvokeRepeating ("counttime", 1.0f, 1.0f);
        InvokeRepeating ("checkbusparked", 1.0f, 1.0f);
        InvokeRepeating ("gameend", 1.0f, 1.0f);
    }


    void levelcheck ()
    {

        // Only levels 1 to 20 are recorded as LastPlayed.
        if (levelnumber <= 20) {
            PlayerPrefs.SetInt ("LastPlayed", levelnumber);
        }
		

        // Each case sets the time budget and the full-score mark. Unlisted numbers leave both
        // unchanged from any earlier value.
        switch (levelnumber) {
				
			case 1:
				time = 45;
				ScoreManager.centpercentage = 5880;
				break;
				
			case 2:
				time = 90;
				ScoreManager.centpercentage = 11780;
				break;
				
			case 3:
				time = 120;
				ScoreManager.centpercentage = 17610;
				break;
				
			case 4:
				time = 150;
				ScoreManager.centpercentage = 23080;
				break;
		
			case 5:
				time = 150;
				ScoreManager.centpercentage = 28500;
				break;
		
			case 6:
				time = 150;
				ScoreManager.centpercentage = 33060;
				break;
		
			case 7:
				time = 200;
				ScoreManager.centpercentage = 36260;
				break;
		
			case 8:
				time = 220;
				ScoreManager.centpercentage = 40240;
				break;
		
			case 9:
				time = 220;
				ScoreManager.centpercentage = 44370;
				break;
		
			case 10:
				time = 250;
				ScoreManager.centpercentage = 46300;
				break;
		
			case 11:
				time = 250;
				ScoreManager.centpercentage = 54230;
				break;
		
			case 12:
				time = 250;
				ScoreManager.centpercentage = 55560;
				break;
		
			case 13:
				time = 250;
				ScoreManager.centpercentage = 64870;
				break;
		
			case 14:
				time = 250;
				ScoreManager.centpercentage = 70420;
				break;
		
			case 15:
				time = 250;
				ScoreManager.centpercentage = 73200;
				break;
		
			case 16:
				time = 250;
				ScoreManager.centpercentage = 71520;
				break;
		
			case 17:
				time = 250;
				ScoreManager.centpercentage = 80290;
				break;
		
			case 18:
				time = 250;
				ScoreManager.centpercentage = 84240;
				break;
		
			case 19:
				time = 250;
				ScoreManager.centpercentage = 103170;
				break;
		
			case 20:
				time = 250;
				ScoreManager.centpercentage = 101200;
				break;

            case 21:
				time = 120;
				timemode = false;
				ScoreManager.centpercentage = 10;
				break;
				
			default:
				break;
        }
		
		
        // Integer halving, e.g. 5880 gives 2940 and level 21's 10 gives 5.
        ScoreManager.percentage = ScoreManager.centpercentage / 2;
    }


	void OnTriggerStay (Collider obs)
	{
		// The area marker is shown while inside a "reached" trigger and hidden on exit.
		if (obs.gameObject.tag == "reached" && area != null) {
			area.SetActive (true);
		}
	}
	
	void OnTriggerExit (Collider obs)
	{
		if (obs.gameObject.tag == "reached" && area != null) {
			area.SetActive (false);
		}
	}
    
    void OnCollisionEnter (Collision obs)
    {
		// Because this runs before the check below, obstacle hits never reduce health in level 21.
		if(levelnumber == 21)
		{
			damaged = false;
		}
        // Only "Obstacles"-tagged hits count, only while the game is running, and not in lvl1.
        if (!gameover && obs.gameObject.tag == "Obstacles" && damaged == true && Application.loadedLevelName != "lvl1") {
            healthCount++;
            // Hits 1 and 2 swap health sprites and open a 3-second grace period. Hit 3 hides the
            // last bar, and Update then ends the game.
            switch (healthCount) {
                case 1:
                    healthbar1.enabled = false;
                    healthbar2.enabled = true;
				damaged = false;
				StartCoroutine ("wait");
                    break;
                case 2:
                    healthbar2.enabled = false;
                    healthbar3.enabled = true;
				damaged = false;
				StartCoroutine ("wait");
                    break;
                case 3:
                    healthbar3.enabled = false;
                    break;
                default:
                    break;
            }
        }
    }
	
	/// <summary>
	/// Re-enables damage 3 seconds after a hit.
	/// </summary>
	IEnumerator wait() {
        yield return new WaitForSeconds(3);
		damaged = true;
    }
	
    void Update ()
    {
        // In lvl1 starttimer stays false, so counttime never lowers time there.
        if (Input.anyKey && (Application.loadedLevelName != "lvl1")) {
            starttimer = true;
        }


        // E.g. 125 seconds gives minute 2 and seconds 5, shown as "2:05".
        minute = time / 60;
        seconds = time % 60;

        // Time running out only ends the game in timed mode.
        if (time <= 0 && timemode) {
            time = 0;
            CancelInvoke ("counttime");
            res = "Time Out";
            gameover = true;
        }
        if (parked) {
            CancelInvoke ("checkbusparked");
        }
        // A third counted hit ends the game with reason "Damage".
        if (healthCount == 3) {
            healthCount = 3;
            res = "Damage";
            gameover = true;
        }
        
        if (timemode) {
            if (seconds > 9) {
                timed.text = "" + minute + ":" + seconds;
            } else {
                timed.text = "" + minute + ":0" + seconds;
            }  
           
            // Turns red from 0:10 downward.
            if (minute < 1 && seconds < 11) {
                timed.color = Color.red;
            } else {
                timed.color = Color.white;
            }   

        } else {
            // Untimed rounds show a fixed 0:00 label.
            timed.color = Color.white;
            timed.text = "0:00";
        }
    }

    /// <summary>
    /// When the spot index is 8 or more, all spots are hidden and the run drops back to spot 7 with
    /// arrows 7 and timer 6. The bus is then moved to a fixed position and heading.
    /// </summary>
    void resetter()
    {   
        if (timeTrialSpotNo >= 8)
        {
            for (int i = 0; i < timeTrialParkingSpots.Length; i++)
            {
                timeTrialParkingSpots[i].SetActive(false);
            }
            ds.activateArrows(7);
            timers.deaactivateAll();
            timeTrialSpotNo = 7;
            timeTrialParkingSpots[7].SetActive(true);
            timers.activateTimer(6);

            // The timescale change and the teleport all happen within this one call.
            Time.timeScale = 0;
            damaged = false;
            gameObject.transform.localPosition = new Vector3(-523, 19.2f, 95.6f);
            gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, 0));
            damaged = true;
            Time.timeScale = 1;
         }
    }

    /// <summary>
    /// Time only starts decreasing after the first key press recorded by Update.
    /// </summary>
    void counttime()
    {
		if(starttimer)
		{
        	time--;
		}
    }

    void checkbusparked()
    {
        // All four wheel flags must be set and dragForce must be at most 5, i.e. the bus is nearly
        // stopped inside the spot.
        if (wheel1.parkcheck == true && wheel2.parkcheck1 == true && wheel3.parkcheck2 == true && wheel4.parkcheck3 == true && force.dragForce <= 5)
        {
            // Other levels accept at once; level 21 also requires the heading for the current
            // spot.
            if (levelnumber != 21 || isReverseParked())
            {
                // The poll is cancelled before busparked, which re-registers it in level 21 when
                // more spots remain.
                CancelInvoke("checkbusparked");
                parked = true;
                busparked();
            }
        }
    }
    /// <summary>
    /// Accepts a yaw within 20 degrees of 270 for spots 1, 3, 5 and 8, of 90 for spots 2, 9 and 10,
    /// and of 180 for spots 4, 6 and 7. Spot 0 and any other index pass. E.g. spot 3 at yaw 265
    /// passes, while yaw 300 fails.
    /// </summary>
    private bool isReverseParked()
    {
        Debug.Log(Mathf.Abs(transform.eulerAngles.y) % 360);
        if (timeTrialSpotNo == 0)
        {
            return true;
        }
        else if ((timeTrialSpotNo == 1 || timeTrialSpotNo == 3 || timeTrialSpotNo == 5 || timeTrialSpotNo == 8))
        {
            if(Mathf.Abs(transform.eulerAngles.y) % 360 > 250 && Mathf.Abs(transform.eulerAngles.y) % 360 < 290)
            {
                return true;
            }
            return false;
        }

        // 90
        else if ((timeTrialSpotNo == 2 || timeTrialSpotNo == 9 || timeTrialSpotNo == 10))
        {
            if (Mathf.Abs(transform.eulerAngles.y) % 360 > 70 && Mathf.Abs(transform.eulerAngles.y) % 360 < 110)
            {
                return true;
            }
            return false;
        }

        // 180
        else if (timeTrialSpotNo == 4 || timeTrialSpotNo == 6 || timeTrialSpotNo == 7)
        {
            if (Mathf.Abs(transform.eulerAngles.y) % 360 > 160 && Mathf.Abs(transform.eulerAngles.y) % 360 < 200)
            {
                return true;
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// On game over it stops all three polls, disables the car controller and reports the loss with
    /// reason res. It then sends gamelost.
    /// </summary>
    void gameend()
    {
        if (gameover)
        {
            timemode = false;
            CancelInvoke("counttime");
            CancelInvoke("gameend");
            CancelInvoke ("checkbusparked");

            mcc.enabled = false;

            GA.instance.track(M.level + "Lose", res);
	        
			levelIndex = Application.loadedLevel;
            target.SendMessage("gamelost", SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Ends in a win for levels below 21, or for level 21 once the spot index is 11 or more.
    /// Otherwise it completes the current time-trial spot and moves to the next. E.g. parking spot
    /// 10 raises the index to 11 and finishes the win inside the else branch.
    /// </summary>
    void busparked()
    {

        if ((levelnumber < 21) || (levelnumber == 21 && timeTrialSpotNo >= 11))
        {
            timemode = false;
            // Cleared so that no loss is reported alongside the win.
            gameover = false;
            parked = false;
            CancelInvoke("counttime");
            CancelInvoke("gameend");

            score.Scoremanager(levelnumber);
            mcc.enabled = false;
            levelIndex = Application.loadedLevel;
            // Advances the rate-us counter stored in PlayerPrefs.
            rateuscount.ShowRateUsPopUps();
            target.SendMessage("gamewin", SendMessageOptions.DontRequireReceiver);

            GA.instance.track(M.level + "Win", ScoreManager.stars.ToString() + "Star");

        }
        else
        {
            timemode = false;
            timed.text = "0:00";
			// The index must be within timeTrialParkingSpots.
			timeTrialParkingSpots[timeTrialSpotNo].SetActive(false);
			// Activates the timer belonging to the spot just completed.
			timers.activateTimer(timeTrialSpotNo);
            timeTrialSpotNo++;
            
			if(timeTrialSpotNo < 11) {
            	timeTrialParkingSpots[timeTrialSpotNo].SetActive(true);
			}
            Debug.Log("SPOT IS " + timeTrialSpotNo);

            if (timeTrialSpotNo < 11)
				ds.activateArrows(timeTrialSpotNo);

            parked = false;
			// Re-registered because checkbusparked cancelled it before calling here.
			InvokeRepeating("checkbusparked", 1.0f, 1.0f);
			ttsn = timeTrialSpotNo;
			
			// After the last spot, the poll just re-registered is cancelled and the win is
			// reported.
			if (timeTrialSpotNo >= 11)
			{
				timemode = false;
				gameover = false;
				parked = false;
				CancelInvoke("counttime");
				CancelInvoke("gameend");
				CancelInvoke("checkbusparked");

				score.Scoremanager(levelnumber);
				mcc.enabled = false;
				levelIndex = Application.loadedLevel;
				Debug.Log("rate us called");
				rateuscount.ShowRateUsPopUps();
				target.SendMessage("gamewin", SendMessageOptions.DontRequireReceiver);
				MopubAds.InterstitialEventOccurred();
			}
        }
    }
}
