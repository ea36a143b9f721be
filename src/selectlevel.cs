using UnityEngine;

/*
 * This script handles the behaviour of the available
 * levels and determine the clicked level
 */

public class selectlevel : MonoBehaviour
{
    /*
	 * Get the level name, next available level and
	 * visibility name of the level through selectable
     * Unity GUI variables
	 */
    
	public string levelname; // The value is set through Unity editor e.g. lvl1, lvl2, ...
    public string nextlevel; // The value is set through Unity editor e.g. lvl1, lvl2, ...
    public string level; // The value is set through Unity editor e.g. Level 01, Level 02, ...
	public GameObject starno1;
	public GameObject starno2;
	public GameObject starno3;
    public GameObject nextlvl; // The level that will be available
    public GameObject currentlevel; // The current level which was clicked
	public GameObject loading;
	private Color initialColor;
	public CustomGoogleAd cga;
	private bool isbtnclicked;

    void Awake()
    { 	
		initialColor = new Color32(255,255,255,255);
		
		stardisplay();
		
	// For lvl10 the unlocked-button swap is never made.
	if(levelname!="lvl10"){
    	unlocked();
	}

    }

	/// <summary>
	/// Shows the unlocked button when the PlayerPrefs key named by nextlevel holds 1.
	/// </summary>
	void unlocked() {
		if (PlayerPrefs.GetInt(nextlevel, 0) == 1)
	        {
	            currentlevel.SetActive(false);
	            nextlvl.SetActive(true);
	        }
	}
	
	void levellocked() {
	}
	
	void stardisplay()
	{
		// The PlayerPrefs key named by the level holds the star count from 1 to 3; any other value
		// shows no stars.
		int level = PlayerPrefs.GetInt(levelname);
		switch(level)
		{
			case 1:

				starno1.SetActive(true);
				
				break;
				
			case 2:
				
				starno1.SetActive(true);
				starno2.SetActive(true);
				
				break;
				
			case 3:
				
				starno1.SetActive(true);
				starno2.SetActive(true);
				starno3.SetActive(true);
				
				break;
				
			default:
				break;
		}
	}

    void OnMouseDown()
    {
        ButtonDown ();
    }

    void OnMouseUp()
    {
       ButtonUp ();
    }
	
	void ButtonDown()
	{
		// Pressed tint; ButtonUp restores white.
		renderer.material.color = new Color32(204,149,149,255);
	}

		public static bool OnceClick = false ;

	void ButtonUp()
	{
		// OnceClick flips on every release and is shared by all level buttons.
		if(!OnceClick){
			
			OnceClick= true;

		}else{

			OnceClick = false;
		}
		
		renderer.material.color = initialColor;
		if(isbtnclicked)
			return;
	isbtnclicked = true;

		loading.SetActive (true);
		GA.instance.track("Start" + levelname);
		// Retries every 0.4 s until the scene can be loaded from the stream.
		InvokeRepeating ("loadingScene", 0.1f, 0.4f);

	}

	void loadingScene()
	{
		if (Application.CanStreamedLevelBeLoaded (levelname)) {
			Application.LoadLevel (levelname);		
		}  
	}
}
