using UnityEngine;

public class PadleControls : MonoBehaviour {
	

	public float Xratio;
	public float Yratio;
	
	public GUITexture MyBreak;
	public GUITexture MyAcc;
	public Vector2 Myvec;
	
	// Use this for initialization
	void Start () {
		
		// Integer division: on screens narrower than 787 pixels Xratio becomes 0, e.g. 1280/787 =
		// 1.
		Xratio = Screen.width/787;
		Yratio = Screen.height/472;
		
		Myvec = new Vector2(-704.1f*Xratio,-390.54f*Yratio);
		
		

	}
	

}
