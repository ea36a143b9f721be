/*
 * Handles the buttons of a new-car popup. view restores normal time, loads Garage on top of the
 * current scene, shows the MatchManager score object again and destroys the popup. skip and
 * skipTrial do the same without loading a scene, and playTrial loads LevelSelection.
 */
using UnityEngine;

public class NewCarScript : MonoBehaviour {
	
	public TextMesh txt;

	
	// Use this for initialization
	void Start () {
	if(txt != null)
	{
		// Order 500 on the "front" layer draws the text above sprites with lower order on that
		// layer.
		txt.renderer.sortingOrder =500;
		txt.renderer.sortingLayerName="front";
	}
	
	
	}
	void view(){
		Time.timeScale =1;
	
		Application.LoadLevelAdditive("Garage");

		if(GameObject.Find ("Gamemanager")!=null )
		GameObject.Find ("Gamemanager").GetComponent<MatchManager>().score.SetActive(true);
		Destroy(this.gameObject);

	}
	void playTrial(){
		Application.LoadLevel ("LevelSelection");
	}
	void skip(){

		if(GameObject.Find ("Gamemanager")!=null )
			GameObject.Find ("Gamemanager").GetComponent<MatchManager>().score.SetActive(true);
		Destroy(this.gameObject);
	
	}
	void skipTrial(){
		if(GameObject.Find ("Gamemanager")!=null )
			GameObject.Find ("Gamemanager").GetComponent<MatchManager>().score.SetActive(true);
		Destroy(this.gameObject);
	}
}
