using UnityEngine;

public class Streaming : MonoBehaviour {

	public float percentageLoaded;
    public GUIText gui;

	// Use this for initialization
	void Start () {
		percentageLoaded = 0;
        guiText.text = "0";
	}
	
	// Update is called once per frame
	void Update () {
		// At full progress nothing is written, so the last partial percentage stays shown.
		if(Application.GetStreamProgressForLevel("lvl1") == 1) {
		}
		else {
			percentageLoaded = Application.GetStreamProgressForLevel("lvl1") * 100;
			guiText.text = percentageLoaded.ToString() + "%";
		}
	}
}
