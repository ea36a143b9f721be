/*
 * Holds the time for each timer pickup. activateTime switches carparkcontrol into timed mode and
 * sets its time to the entry for index n, so n = 4 gives 80 seconds. An n outside 0 to 9 throws
 * IndexOutOfRangeException. Index 9 clears shouldShow, and Start sets it back to true.
 */
using UnityEngine;

public class TimerScript : MonoBehaviour {
	
	public static int[] secondsToAdd = new int[]{60,60, 80,80,80, 90,90,90, 100,100};	
	public int currentTimer;
	public GameObject[] timers;	
	private static bool shouldShow = true;
	// Use this for initialization
	void Start () {
		shouldShow = true;
	}
	
	public static void activateTime(int n){
		carparkcontrol.timemode = true;
		carparkcontrol.time = secondsToAdd[n];
		if (n == 9)
			shouldShow = false;
	}
	
	
	
	public void activateTimer(int n){
		// Indexes at or beyond the array length are ignored; negative indexes are not checked.
		if (n < timers.Length)
			timers[n].SetActive(true);
	}

	public void deaactivateAll(){
		for (int i = 0; i < timers.Length;i++){
			timers[i].SetActive(false);
		}
	}
	
	public carparkcontrol[] cars;

}
