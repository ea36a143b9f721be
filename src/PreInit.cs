using UnityEngine;


public class PreInit : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		// Waits 0.3 seconds before loading the main menu.
		Invoke("lateStart",0.3f);
	}
	
	void lateStart()
	{
		Application.LoadLevel ("MainMenu");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
