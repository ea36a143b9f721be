/*
 * SetUI toggles a drag mode for the HUD controls and colours the label red while the mode is on
 * and white while it is off. RevertUI puts the throttle, brake and wheel back at fixed local
 * positions.
 */
using UnityEngine;

public class UIController : MonoBehaviour {
	
	// Use this for initialization
	public bool draggable = false;
	public TextMesh SetColor;
	
	public Transform throttle;
	public Transform brake;
	public Transform wheel;
	
	void Start () {
	
	}
	
    void SetUI(){
		draggable = !draggable;
		if(draggable){
			SetColor.color = Color.red;
		}
		else {
			SetColor.color = Color.white;
		}
	}
	
	void RevertUI() {
		throttle.localPosition = new Vector3(-8.5f,-4,1);
		brake.localPosition = new Vector3(-6,-4,1);
		wheel.localPosition = new Vector3(7.5f,-3.5f,1);
	}
}
