/*
 * Measures the screen aspect into the static Aspect at Start. It then stretches named scene root
 * objects horizontally by Aspect relative to 5:4. The static isAspectSet lets the main per-scene
 * scaling run once per level: OnLevelWasLoaded clears it and the first Start that runs sets it.
 * The Running methods compare Aspect with standard ratios within a tolerance and record the
 * matching label in RunningRes.
 */
using UnityEngine;

public class ResolutionCheck : MonoBehaviour {
  public static float Aspect;

  private float Width;
  private float Height;
  public string RunningRes;

    public static bool isAspectSet = false;

  public static float AspectTab = 1024f/600f;

  // Standard mobile aspect
  public static float Aspect16x10 = 16f/10f;
  public static float Aspect16x9 = 16f/9f;  
  public static float Aspect15x9 = 15f/9f;
  public static float Aspect4x3 = 4f/3f;
  public static float Aspect3x2 = 3f/2f;
  public static float Aspect5x4 = 5f / 4f;

public ScoreManager checkres;

  // Use this for initialization
  void Start () {
    // Gather main parameters
	

    Width = Screen.width;
    Height = Screen.height;
    Aspect = Width / Height;
// At width 800, or at a height of 4 or less, textures are set to full resolution (limit 0).
if(Width ==800 || Height <=4)
{
	QualitySettings.masterTextureLimit =0;
	}


        if (!isAspectSet)
        {
            if (Application.loadedLevelName == "LevelSelection")
            {
                // A 16:9 screen gives 1.778 / 1.25, or a scale of about 1.42 on x. The named
                // object must exist in the scene, since Find is not null-checked here.
                GameObject.Find("resolution").transform.localScale = new Vector3(Aspect / Aspect5x4, 1f, 1f);
            }
            
            else if (Application.loadedLevelName == "MainMenu" || Application.loadedLevelName.Contains("ModeSelect") || Application.loadedLevelName.Contains("Init"))
            {
                GameObject.Find("MainResolutionObject").transform.localScale = new Vector3(Aspect / Aspect5x4, 1f, 1f);
            }
            else if (Application.loadedLevelName.Contains("lvl"))
            {
                GameObject.Find("MainResolutionObject").transform.localScale = new Vector3(Aspect / Aspect5x4, 1f, 1f);
            }
            // The flag is set even when no scene name matched, so later instances in the same
            // level skip the block.
            isAspectSet = true;
        }
        // The secondary objects are rescaled by every instance, and only when they are present.
        if (GameObject.Find("MainResolutionObject2") != null)
        {
            GameObject.Find("MainResolutionObject2").transform.localScale = new Vector3(Aspect / Aspect5x4, 1f, 1f);
        }
        if (GameObject.Find("MainResolutionObject3") != null)
        {
            GameObject.Find("MainResolutionObject3").transform.localScale = new Vector3(Aspect / Aspect5x4, 1f, 1f);
        }
  }
    void OnLevelWasLoaded()
    {
        // Clearing the flag lets the next level's root object be scaled again.
        isAspectSet = false;
    }
    // ANDROID MOBILE SECTION

    public bool RunningTab() {
    // The wide tolerance of 0.16 around 1024/600 (about 1.707) also accepts 16:10 (1.6), 5:3
    // (1.667) and 16:9 (1.778).
    if (IsApproximately(Aspect, AspectTab, 0.16f)) {
    RunningRes = "Tab";
    return true;
}
    else
    {
      return false;
    }
  }

  public bool Running16x10() {
    // With a tolerance of 0.02, 1280x800 (1.6) matches, but 15:9 (1.667) does not.
    if (Approximately(Aspect, Aspect16x10)) {
    RunningRes = "16x10";
    return true;
    }
    else {
    return false;
    }
    }

  public bool Running16x9() {
    if (Approximately(Aspect, Aspect16x9)) {
    RunningRes = "16x9";
    return true;
    }
    else {
    return false;
    }
    }
  public bool Running15x9() {
    if (Approximately(Aspect, Aspect15x9)) {
      RunningRes = "15x9";
      return true;
    }
    else {
      return false;
    }
  }

  public bool Running4x3() {
    if (Approximately(Aspect, Aspect4x3)) {
      RunningRes = "4x3";
      return true;
    }
    else {
      return false;
    }
  }
  public bool Running3x2() {
    if (Approximately(Aspect, Aspect3x2)) {
      RunningRes = "3x2";
      return true;
    }
    else {
      return false;
    }
  }

  // APPROXIMATION FUNCTIONS
 
  private bool Approximately (float a, float b) {
    return IsApproximately(a, b, 0.02f);
  }
  private bool IsApproximately(float a, float b, float tolerance) {
    float diff = Mathf.Abs(a-b);
    // The bound is inclusive, so a difference exactly equal to the tolerance counts as a match.
    return diff <= tolerance;
  }


}
