/*
 * ChangeDefault saves the CarCameras distance, yaw, pitch and height to PlayerPrefs as a custom
 * view. ResetCam restores them and falls back to 22, 0, -6 and 9 when nothing is stored.
 */
using UnityEngine;

public class SetCustomCam : MonoBehaviour {

public CarCameras MainCamera;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void ChangeDefault () {
		// No PlayerPrefs.Save is called here, so these values persist only once PlayerPrefs is
		// next written to disk.
		PlayerPrefs.SetFloat("customDistance",MainCamera.distance);
		PlayerPrefs.SetFloat("customYawAngle",MainCamera.yawAngle );
		PlayerPrefs.SetFloat("customPitchAngle",MainCamera.pitchAngle );
		PlayerPrefs.SetFloat("customHeight",MainCamera.height );

	}
	void ResetCam () {
		MainCamera.distance = PlayerPrefs.GetFloat("customDistance",22f);
		MainCamera.height = PlayerPrefs.GetFloat("customHeight",9f);
		MainCamera.yawAngle = PlayerPrefs.GetFloat("customYawAngle",0f);
		MainCamera.pitchAngle = PlayerPrefs.GetFloat("customPitchAngle",-6f);
	
	}

}
