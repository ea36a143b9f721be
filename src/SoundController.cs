using UnityEngine;

/// <summary>
/// Plays the in-game sound while isplayed is true and stops it while false.
/// </summary>
public class SoundController : MonoBehaviour {
	
	public static bool isplayed = true;

	void Update () {
		if(isplayed && !audio.isPlaying)
			audio.Play();
		else if(!isplayed && audio.isPlaying)
			audio.Stop();
	}
}
