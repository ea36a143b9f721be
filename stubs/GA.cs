// Stand-in for the analytics service (not rebuilt): it logs each event.
using UnityEngine;

public class GA {
	public static GA instance;

	public static void init () {
		if (instance == null)
			instance = new GA();
	}

	public void track (string eventName) {
		Debug.Log("GA " + eventName);
	}

	public void track (string eventName, string source) {
		Debug.Log("GA " + eventName + " " + source);
	}
}
