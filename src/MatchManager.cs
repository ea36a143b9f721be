/*
 * Drives the game's screen flow. Awake resets the static win, lose, pedal and brake flags and sets
 * up the loaded scene by its name. The handlers below switch overlay GameObjects, Time.timeScale,
 * ads and scene loads. Static fields such as wingame, lostgame, paused and inside survive scene
 * loads, and close and Update branch on them. Sound is handed off through inside: gamelost,
 * gamewin and nextlevel move a true SoundController.isplayed into inside, and the replay and
 * navigation paths move it back before loading. pause stores the SoundManager object, which close
 * and resume later restore.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;

public class MatchManager : MonoBehaviour {
	private static MatchManager instance;
	public GameObject SetON;
	public GameObject SetOFF;
	public GameObject data;
	public GameObject social;
	public GameObject social1;
	public GameObject lost;
	public GameObject win;
	public GameObject hudcam;
	public GameObject setcam;
	public GameObject pausepressed;	
	
	public GameObject settin;
	public GameObject levels;
	
	/// <summary>
	/// Set by gamewin, and cleared by Awake, retry, levelselect, resume and fromfirst; close uses
	/// it to pick the win-screen branch.
	/// </summary>
	public static bool wingame;
	public static bool lostgame;
	public Resolution Res;
	public GameObject gameobj;
	public GameObject back;
	public GameObject setobj;
	public GameObject depot;
	public GameObject nextlvl;
	public GameObject gamecompleted;
	public string level;
	public string level1;
	string source;
	/// <summary>
	/// True while a sound that was playing has been switched off by a win, a loss or the final
	/// level; leaving the screen turns SoundController.isplayed back on from it.
	/// </summary>
	public static bool inside;
	public bool completed;
	public GameObject pedalmarker;
	public GameObject pedalboard;
	/// <summary>
	/// OnApplicationFocus checks this so that losing focus while already paused does not call pause
	/// again.
	/// </summary>
	public static bool paused;
	public GameObject score;
	public GameObject loading;
	public static bool settingclicked;
	public static string path;
	public float scaleup;
	public float scaledown;
	public static bool pedaled;
	public static bool braked;
	public ScoreManager mobile;
	public GameObject newCar;
	public GameObject newMode;
	
	public CustomGoogleAd cga;
	public GameObject helpscreen;
	public MobileCarController MCC;
	GameObject right;
	GameObject left;
	GameObject blackright;
	GameObject blackleft;
	GameObject TotalStars;
	
	/// <summary>
	/// Records that help was opened inside a level, so close returns through closeHelp instead of
	/// leaving the pause overlay.
	/// </summary>
	private bool issettingon = false;
	private bool disablebuttons;
	/// <summary>
	/// Null until pause finds it; close and resume then use it to restore volume and pitch.
	/// </summary>
	private GameObject SoundManager;
	
	#region MonoBehaviour
	
	void Awake() {
		GA.init();

		// A stored Sound value of 0 mutes all audio through the global listener volume, while the
		// default of 1 leaves it unchanged.
		if(PlayerPrefs.GetInt("Sound",1)==0)
		{
			AudioListener.volume=0f;
		}	
		
		issettingon=false;
		
		GameObject gObject = GameObject.Find ("CustomGoogleAd");
		if (gObject != null)
			cga = gObject.GetComponent<CustomGoogleAd> ();
		
		// The in-game ad is shown only in scenes whose name contains "lvl", and only when a
		// CustomGoogleAd object was found.
		if(cga!=null && Application.loadedLevelName.Contains("lvl"))
			cga.showIngameAd();
		
		Resources.UnloadUnusedAssets();
		
		wingame=false;
		lostgame=false;
		completed = false;
		pedaled=false;
		braked=false;
		source=string.Empty;
		
		// If the previous scene stored a playing sound in inside and Onoffsound.switching is set,
		// the sound flag is restored; inside is then cleared either way.
		if(inside && Onoffsound.switching) {
			SoundController.isplayed=true;
			inside=false;
		}
		
		inside=false;
		if(Application.loadedLevelName=="LevelSelection"){
			loading.SetActive(false);
			setcam.SetActive(true);
			path="Level Select Screen";
		}
		else if(Application.loadedLevelName=="MainMenu"){
		}
		else {
			// Any scene other than LevelSelection and MainMenu is treated as a level, so display
			// runs the tutorial or depot sequence.
			StartCoroutine("display");

			if(loading!=null)
				loading.SetActive(false);
			
			
			path=string.Empty;
			if(Application.loadedLevelName=="lvl20" || (mobile!=null && PlayerPrefs.GetInt(mobile.levellock)==1))
			{
			}
		}
		Input.multiTouchEnabled=true;
		
		disablebuttons = false;
	}
	
	IEnumerator display(){
	 	
		// On lvl1 the tutorial is shown only while ShowTutorial is still 0; other levels show
		// depot for 2 seconds. depot is hidden at the end in both cases.
		MCC = FindObjectOfType(typeof(MobileCarController)) as MobileCarController;
		
		if (Application.loadedLevelName == "lvl1") {
			yield return new WaitForSeconds(0.01f);
			if (PlayerPrefs.GetInt ("ShowTutorial", 0) == 0) {
				StartCoroutine("_skiphelp");
			}
		}
		else{
			if(depot!=null)
				depot.SetActive(true);
			yield return new WaitForSeconds(2.0f);
		}
		
		if(depot!=null)
			depot.SetActive(false);
	 	
	}
	
	/// <summary>
	/// WaitForSeconds runs on scaled time, so if the game is paused (timeScale 0) during these 3
	/// seconds, the help screen stays up until timeScale is restored.
	/// </summary>
	IEnumerator _skiphelp(){
		helpscreen.SetActive(true);
		yield return new WaitForSeconds(3.0f);
		// ShowTutorial is set to 1 so that display skips the tutorial on later loads of lvl1.
		PlayerPrefs.SetInt("ShowTutorial",1);
		helpscreen.SetActive(false);
		PlayerPrefs.SetInt("ShowTutorial",1);
	}

	
	/// <summary>
	/// Returns to the pause overlay rather than to gameplay, because settingon hid pausepressed
	/// when help was opened.
	/// </summary>
	void closeHelp(){
		print("it came");
		
		data.SetActive(false);
		pausepressed.SetActive(true);
		
	}
	
	void OpenGarage(){
		GA.instance.track("ChangeTaxi");
		Application.LoadLevelAdditive("Garage");
	}
	
	void OpenSettings(){
		Application.LoadLevelAdditive("Settings");
	}
	
	void Update() {
		// Any key press in a level hides depot early.
		if(Application.loadedLevelName.Contains("lvl") && Input.anyKeyDown) {
			depot.SetActive(false);
		}
		
		// On the lose screen, T reloads the current scene and L opens LevelSelection; each first
		// turns the stored sound flag back on.
		if(lostgame){
			if (Input.GetKeyUp(KeyCode.T)) {
				GA.instance.track("Replay"+level,source);
				if(inside) {
					SoundController.isplayed=true;
					inside=false;
				}
				Application.LoadLevel(Application.loadedLevel);
			}
		}
		if(lostgame){
			if (Input.GetKeyUp(KeyCode.L)) {
				if(inside) {
					SoundController.isplayed=true;
					inside=false;
				}
				GA.instance.track("Home Tab");
				Application.LoadLevel("LevelSelection");
			}
		}
		// LoadLevel takes effect at the end of the frame, so completed can still be cleared after
		// the call.
		if(completed == true){
			if (Input.GetKeyUp(KeyCode.P)) {
				if(inside) {
					SoundController.isplayed=true;
					inside=false;
				}
				GA.instance.track("PlayAgain");
				Application.LoadLevel("LevelSelection");
				completed = false;
				return;
			}
		}
	}
	
	void OnApplicationFocus(bool focus) {
		// The win, lose and paused checks keep a focus loss from covering an end screen or pausing
		// twice.
		if(!focus && Application.loadedLevelName.Contains("lvl") && !wingame && !lostgame && !paused)
			pause();
	}

	#endregion
	
	#region Button Functions
	
	/// <summary> 
	///To display the Help Screen in the Level select Screen and 
	///To display the HelpScreen in the Game Screen
	///To display the HelpScreen in the Game pause Screen 
	/// </summary>
	void settingon(){
		// Right, Left, BlackRight, BlackLeft and TotalStars are looked up by name here and kept in
		// fields so that close can show them again.
		if(Application.loadedLevelName=="LevelSelection") {
			settingclicked=true;
			levels.SetActive(false);
			settin.SetActive(true);
			SetON.SetActive(false);
			data.SetActive(true);
			SetOFF.SetActive(true);
			gameobj.SetActive(false);
			right = GameObject.Find ("Right");
			left = GameObject.Find ("Left");
			blackright = GameObject.Find ("BlackRight");
			blackleft = GameObject.Find ("BlackLeft");
			TotalStars = GameObject.Find ("TotalStars");
			if(right != null)
				right.SetActive(false);
			if(left != null)
				left.SetActive(false);
			blackright.SetActive(false);
			blackleft.SetActive(false);
			if(TotalStars != null)
				TotalStars.SetActive(false);     			
		}
		else {
			// Marks help as opened from inside a level, which sends close to closeHelp.
			issettingon=true;
			score.SetActive(false);
			SetON.SetActive(false);
			data.SetActive(true);
			SetOFF.SetActive(true);
			lost.SetActive(false);
			win.SetActive(false);
			social.SetActive(false);
			social1.SetActive(false);
			pausepressed.SetActive(false);
			GA.instance.track("HelpTab");
		}
		
	}

	/// <summary>
	///To close the Help screen in the LevelSelect Screen 
	///To the WinSceen in Game Screen
	///To close  the LoseScreen in the Game Screen
	///To close the Pause Screen in Game screen
	/// </summary>
	void close()
	{
		// paused is cleared before any branch runs. Branches are tried in order: LevelSelection, a
		// won game, a lost game, help opened in a level, and otherwise leaving the pause overlay.
		paused=false;
		if(Application.loadedLevelName=="LevelSelection") {
			// These fields are filled by settingon; if it has not run in this scene they are null
			// and are skipped.
			if(right != null)
				right.SetActive(true);
			if(left != null)
				left.SetActive(true);
			blackright.SetActive(true);
			blackleft.SetActive(true);
			if(TotalStars != null)
				TotalStars.SetActive(true);
			SetON.SetActive(true);
			SetOFF.SetActive(false);
			settingclicked=false;
			data.SetActive(false);
			levels.SetActive(true);
			settin.SetActive(false);
			gameobj.SetActive(true);
		}
		else if(wingame){
			// Coming back from help to the win screen hides the ad and shows the score and win
			// panels again.
			if(cga!=null)
				cga.hideIngameAd();
			score.SetActive(true);
			SetON.SetActive(true);
			SetOFF.SetActive(false);
			win.SetActive(true);
			data.SetActive(false);
			social.SetActive(true);
		}
		else if(lostgame){
			if(cga!=null)
				cga.hideIngameAd();
			score.SetActive(true);
			SetON.SetActive(true);
			SetOFF.SetActive(false);
			lost.SetActive(true);
			data.SetActive(false);
			social1.SetActive(true);
		}
		else if(Application.loadedLevelName.Contains("lvl") && issettingon){
			issettingon=false;
			closeHelp();
		}
		else {
			print("coming in else");
			if(cga!=null)
				cga.showIngameAd();
			social.SetActive(false);
			social1.SetActive(false);
			setobj.SetActive(false);
			gameobj.SetActive(false);
			back.SetActive(false);
			data.SetActive(false);
			hudcam.SetActive(true);
			// Returning from the pause overlay must restore timeScale and the music, which pause
			// lowered.
			if(SoundManager!=null) {
				SoundManager.audio.volume=1f;
				SoundManager.audio.pitch = 1f;
			}
			Time.timeScale=1;
			SetON.SetActive(true);
			SetOFF.SetActive(false);
		}
	}

	
	/// <summary>
	///To Retry the game 
	/// </summary>
	void retry(){
		
		// The replay is tracked even when disablebuttons blocks the reload.
		GA.instance.track("Replay"+level,source);
		if(!disablebuttons) {
			paused=false;
			if(cga!=null)
				cga.showIngameAd();
			wingame=false;
			lostgame=false;
			loading.SetActive(true);
			score.SetActive(false);
			// Unlike levelselect, the sound flag is restored here only when Onoffsound.switching
			// is also set.
			if(inside && Onoffsound.switching) {
				SoundController.isplayed=true;
				inside=false;
			}
			Application.LoadLevel(Application.loadedLevel);
		}	
	}

	/// <summary>
	///To go back to the level select screen
	/// </summary>
	void levelselect(){
		if(!disablebuttons)
		{
			// Time.timeScale persists across scene loads and pause may have set it to 0, so it is
			// reset before leaving.
			Time.timeScale=1;
			paused=false;
			wingame=false;
			lostgame=false;
			if(inside) {
				SoundController.isplayed=true;
				inside=false;
			}
			if(cga!=null)
				cga.hideIngameAd();
			
			// After the final level has been completed this tracks PlayAgain; otherwise it tracks
			// Home Tab.
			if(completed)
				GA.instance.track("PlayAgain");
			else
				GA.instance.track("Home Tab");

			Application.LoadLevel("LevelSelection");
		}
	}
	
	
	/// <summary>
	///To display the Loss status  
	/// </summary>
	void gamelost(){
		  if(cga!=null)
				cga.hideIngameAd();
			
		MopubAds.InterstitialEventOccurred();
		
		source="Lose Screen";
		path="Level end screen";
		// lostgame enables the T and L keys in Update and sends close to the lose branch.
		lostgame=true;
		if(GameObject.Find("SoundManager")!=null)
			GameObject.Find("SoundManager").audio.Stop();	
		hudcam.SetActive(false);
		lost.SetActive(true);
		social1.SetActive(true);
		setobj.SetActive(true);
		back.SetActive(true);
		// A playing sound is turned off and remembered in inside, so leaving the screen can turn
		// it back on.
		if(SoundController.isplayed) {
			SoundController.isplayed=false;
			inside=true;
		}
	}

	/// <summary>
	///To display the Won status  
	/// </summary>
	void gamewin(){
		
		// Car unlocks are checked in order, so one win unlocks at most one car: Omni at 12 total
		// stars, otherwise Santro at 20. A player at 22 stars with neither car gets Omni now and
		// Santro on the next win.
		if(PlayerPrefs.GetInt("unlockedOmni",0)==0 && PlayerPrefs.GetInt("totalStars")>=12)
		{
			PlayerPrefs.SetInt("showOmni",1);
			newCar.SetActive(true);
			score.SetActive(false);
			PlayerPrefs.SetInt("unlockedOmni",1);
		}
		else if(PlayerPrefs.GetInt("unlockedSantro",0)==0 && PlayerPrefs.GetInt("totalStars")>=20)
		{
			PlayerPrefs.SetInt("showSantro",1);
			newCar.SetActive(true);
			score.SetActive(false);
			PlayerPrefs.SetInt("unlockedSantro",1);
		}

		// lvl5 sets nextpage to 1, and nextlevel sets it back to 0 at lvl10.
		if(Application.loadedLevelName=="lvl5")
			{
				PlayerPrefs.SetInt("nextpage",1);
			}	

		    if(cga!=null)
				cga.hideIngameAd();
			
			path="Level win screen";
			source="Win Screen";
			wingame=true;
			if(GameObject.Find("SoundManager")!=null)
				GameObject.Find("SoundManager").audio.Stop();	
			hudcam.SetActive(false);
			win.SetActive(true);
			social.SetActive(true);
			setobj.SetActive(true);
		gameobj.SetActive(true);
			back.SetActive(true);
			if(SoundController.isplayed) {
				SoundController.isplayed=false;
				inside=true;
			}
	}
	
	void  DisplayAdd() {
		// Calls the JavaScript function showInterstitial on the page hosting a web build.
		Application.ExternalCall("showInterstitial");
	}

	/// <summary>
	///Yellow bubble display in the Game's won screen 
	/// </summary>
	IEnumerator won(){
		depot.SetActive(true);
		yield return new WaitForSeconds(3.0f);
		depot.SetActive(false);
	}

	/// <summary>
	///To display the Game pause screen in the Game Screen 
	/// </summary>
	public void pause(){
		// timeScale 0 freezes physics and scaled-time coroutines; the music is lowered rather than
		// stopped.
		paused = true;
		SoundManager = GameObject.Find("SoundManager");
		if(SoundManager!=null) {
			SoundManager.audio.volume=0.4f;
			SoundManager.audio.pitch = 0.95f;
		}
		Time.timeScale=0;
		
		if(cga!=null)
			cga.hideIngameAd();
		source="Pause Screen";
		path="Game pause screen";
		hudcam.SetActive(false);
		pausepressed.SetActive(true);
		setobj.SetActive(true);
		gameobj.SetActive(true);
		back.SetActive(true);
	}

	/// <summary>
	///To play the game after the pause screen is displayed 
	/// </summary>
	void resume(){
		// Undoes pause by restoring sound and timeScale and showing the ad and HUD. It also hides
		// the pause overlay and social panels and clears both end-game flags.
		paused = false;
		if(SoundManager!=null) {
			SoundManager.audio.volume=1f;
			SoundManager.audio.pitch = 1f;
		}
		Time.timeScale=1;
		if(cga!=null)
			cga.showIngameAd();
		wingame=false;
		lostgame=false;
		hudcam.SetActive(true);
		social.SetActive(false);
		social1.SetActive(false);
		setobj.SetActive(false);
		gameobj.SetActive(false);
		back.SetActive(false);
		pausepressed.SetActive(false);
	}
	
	/// <summary>
	///To select the Next level 
	/// </summary>
	void nextlevel(){
		score.SetActive(false);
		// lvl10 is the last level, so instead of loading another level this shows the
		// game-completed screen, marks completed, and mutes sound that is playing via inside.
		if(Application.loadedLevelName=="lvl10" ) {

			if(SoundController.isplayed) {
				SoundController.isplayed=false;
				inside=true;
			}
			completed = true;
			gamecompleted.SetActive(true);
			gameobj.SetActive(false);
			win.SetActive(false);
			PlayerPrefs.SetInt("nextpage",0);
			return;
			
		}
		// The last-level branch returns before this check, so disablebuttons guards only the
		// loading of another level.
		if(!disablebuttons) {
			loading.SetActive(true);
			if (cga != null)
				cga.showIngameAd ();
			// The analytics label and the scene index are both taken from carparkcontrol.levelIndex,
			// so they depend on how that value maps to build order.
			GA.instance.track("Startlvl" + (carparkcontrol.levelIndex - 1));

			// For example, a levelIndex of 3 tracks Startlvl2 and loads build index 4.
			Application.LoadLevel (carparkcontrol.levelIndex + 1);
		
		}	
	}

	void campos()
	{
		
	}

	void play(){
		// timeScale is set to 1 first because invoked repeats do not advance while it is 0.
		Time.timeScale=1;
		GA.instance.track("Game Start");
		// loadingScene first runs after 0.1 s and then every 0.4 s, so the load waits until
		// LevelSelection can be streamed.
		InvokeRepeating("loadingScene",0.1f,0.4f);
		loading.SetActive(true);
	}
	
	void loadingScene(){
		if(Application.CanStreamedLevelBeLoaded("LevelSelection")==true)
		{
		Application.LoadLevel("LevelSelection");
		}
	}
	
	void modeSelect(){
		if(cga!=null)
			cga.hideIngameAd();
		Time.timeScale=1;
		Application.LoadLevel("LevelSelection");
	}
	void backToIntro(){
		Time.timeScale=1;
		Application.LoadLevel("MainMenu");
		if(cga!=null)
			cga.hideIngameAd();
	}
	
	/// <summary>
	///To Play the game 
	/// </summary>
	void playParking(){
		Time.timeScale=1;
		Application.LoadLevel("LevelSelection");
	}
	
	void playTrial(){
		// Sums the stored values for lvl1 through lvl20 and opens lvl21 only at 35 or more. For
		// example, 20 levels at 2 each give 40 and open it, while 17 at 2 give 34 and do nothing.
		int EarnedCount = 0;
		for(int i=1;i<21;i++)
		{
			EarnedCount+=PlayerPrefs.GetInt("lvl" + i.ToString());
		}
		if(EarnedCount>=35)
		{
			loading.SetActive(true);
			Time.timeScale=1;
			Application.LoadLevel("lvl21");
		}
	}
	void fromfirst(){
		wingame=false;
		lostgame=false;
		// Unlike retry, this restores the sound flag without checking Onoffsound.switching.
		if(inside){
			SoundController.isplayed=true;
			inside=false;
		}
		Application.LoadLevel("LevelSelection");
		if(cga!=null)
			cga.hideIngameAd();
	}
	
	#endregion
	
	public void mail() {
		if(Application.internetReachability!=NetworkReachability.NotReachable) {
			// With a connection, the message is built and handed to the mail client.
			StringBuilder sb = new StringBuilder();
		sb.Append("Hey!\n\n");
		sb.Append("I’m actually driving a taxi through Mumbai! Can you believe it? There’s this super-cool 3D game that puts me right in the driver’s seat.\n\n");
		sb.Append("I’ve steered through Bandra, Malad, Dadar, maybe tomorrow I’ll cruise through Kurla. The game is so much fun!\n\n");
		sb.Append("http://bit.ly/mtaxi3d_andr\n\n");
			// Uri.EscapeDataString percent-encodes the newlines, spaces and non-ASCII punctuation
			// so that the whole body survives as one mailto query value.
			Application.OpenURL("mailto:?body=" + Uri.EscapeDataString(sb.ToString()));
		} else {
			ExitPause.NoNetworkpopup();
		}
	}
	
	void mironix(){
		// Opens a link in a new tab of the hosting page, with a different link when the scene is
		// preroll.
		if(Application.loadedLevelName=="preroll"){
			Application.ExternalEval("window.open('http://bit.ly/t3dpi_PL_y8','_blank')");
		}
		else{
			Application.ExternalEval("window.open('http://bit.ly/t3dpi_gogslt_y8','_blank')");
		}
	}
	
	void doggear(){
		Application.ExternalEval("window.open('http://bit.ly/tp3di-dog-ear','_blank')");
	}
	
	/// <summary>
	/// Each of these handlers opens one fixed link in a new tab of the page hosting a web build.
	/// </summary>
	void web1(){
		Application.ExternalEval("window.open('http://www.gamesite.example/car-games/best-bus-3d-parking-game.asp?taxiparking3dindia-ls1','_blank')");
	}
	void web2(){
		Application.ExternalEval("window.open('http://www.gamesite.example/car-games/driving-license-test-3d-game.asp?taxiparking3dindia-ls2','_blank')");
	}
	void web3(){
		Application.ExternalEval("window.open('http://www.gamesite.example/car-games/school-bus-driver-game.asp?taxi-parking-3d-india-ls3','_blank')");
	}
	void web4(){
		Application.ExternalEval("window.open('http://www.gamesite.example/car-games/parking-puzzle-2-game.asp?taxiparking3dindia-gc1','_blank')");
	}
	void web5(){
		Application.ExternalEval("window.open('http://www.gamesite.example/car-games/american-tow-truck-game.asp?taxiparking3dindia-gc2','_blank')");
	}
	void web6(){
		Application.ExternalEval("window.open('http://bit.ly/tp3di-gc3','_blank')");
	}

	void MoreGames(){
		Application.ExternalEval("window.open('http://bit.ly/t3dpi_mg_y8','_blank')");
	}

	
	void doggeary8(){
		Application.ExternalEval("window.open('http://www.portal.example/','_blank')");
	}
	
}
