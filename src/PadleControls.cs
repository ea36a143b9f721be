using UnityEngine;

public class PadleControls : MonoBehaviour {
	

	public float Xratio;
	public float Yratio;
	
	public GUITexture MyBreak;
	public GUITexture MyAcc;
	public Vector2 Myvec;
	
	// Use this for initialization
	void Start () {
		
		// Ratios to a 787x472 screen, e.g. 1280/787 = 1.63.
		Xratio = Screen.width/787f;
		Yratio = Screen.height/472f;
		
		Myvec = new Vector2(-704.1f*Xratio,-390.54f*Yratio);
		
		

	}
	

}
