/*
 * Keeps one looping music source across scene loads. It starts the menu clip with a fade-in and
 * swaps between the menu and in-game clips as scenes change. audioSource is static and shared, and
 * every Awake overwrites it with its own object's source. wasIngame records which clip was chosen
 * last.
 */
using UnityEngine;
using System.Collections;

public class SoundManager : MonoBehaviour {
    public AudioClip Ingame;
    public AudioClip Menu;
    bool wasIngame;
    static AudioSource audioSource;
 
// Use this for initialization
void Awake(){
	DontDestroyOnLoad (gameObject);
    audioSource = gameObject.audio;
   
    audioSource.volume = 1f;
    audioSource.loop = true;
    // FadeIn sets volume to 0 before the clip starts, overriding the 1 set above.
    FadeIn();
    audioSource.clip = Menu;
    audioSource.Play();
   audioSource.loop = true;
}


    public void FadeIn()
    {
        audioSource.volume = 0f;
        StartCoroutine(FadeInVolume(0.5f));
    }
    /// <summary>
    /// Each step waits initTime plus 0.2 seconds, adds 0.1 to the volume, then starts again with
    /// 0.3 seconds. After the first 0.7 seconds, steps come every 0.5 seconds until the volume
    /// reaches 1.
    /// </summary>
    IEnumerator FadeInVolume(float initTime)
    {
        yield return new WaitForSeconds(initTime);
        if (audioSource.volume < 1f)
        {
            yield return new WaitForSeconds(0.2f);
            audioSource.volume += 0.1f;
            StartCoroutine(FadeInVolume(0.3f));
        }
    }
    
    public void OnLevelWasLoaded(int levelnum)
    {
        
        // Pitch is reset to 1 on every scene load.
        audioSource.pitch = 1;
        // Scenes whose names contain "lvl" use Ingame, and all others use Menu. Menu to level and
        // level to menu swap the clip. Level to level restarts the in-game clip from its start.
        // Menu to menu leaves the current music playing untouched.
        if (Application.loadedLevelName.Contains("lvl") && wasIngame == false)
        {
           
            // Setting full volume also ends any running fade at its next check.
            audioSource.volume =1;
            audioSource.Stop();
            audioSource.clip = Ingame;
            audioSource.Play();
            audioSource.loop = true;
            wasIngame = true;
        }
        else if (!Application.loadedLevelName.Contains("lvl") && wasIngame == true)
        {
           
            audioSource.volume = 1;
            audioSource.Stop();
            audioSource.clip = Menu;
            audioSource.Play();
            audioSource.loop = true;
            wasIngame = false;
        }else if (Application.loadedLevelName.Contains("lvl") && wasIngame == true)
        {
            audioSource.volume =1;
            audioSource.Stop();
            audioSource.clip = Ingame;
            audioSource.Play();
            audioSource.loop = true;
            wasIngame = true;
        }
           
    }

void Uodate() {

}
    private void OnApplicationPause(bool paused)
    {
       
     
    }
}
