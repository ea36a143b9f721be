/*
 * Fills a splash bar, enabling one sprite every two seconds after a one-second delay, then loads
 * MainMenu. Meanwhile, the label shows MainMenu's streaming progress.
 */
using UnityEngine;

public class preload : MonoBehaviour
{
	public SpriteRenderer[] bars;
	public bool finished;
	public int count;
	public float percentageLoaded;
	public GUIText gui;
	private bool startloading;

	// Use this for initialization
	void Start ()
	{
		
		count = 0;
		InvokeRepeating ("fill", 1.0f, 2.0f);
		gui.text = "0%";
		
		startloading = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// count reaches 5 after about 9 seconds, so bars needs at least five entries.
		if (count == 5) {
			finished = true;
			Application.LoadLevel ("MainMenu");
		}
		
		if (Application.GetStreamProgressForLevel ("MainMenu") == 1.0f) {
			return;
		} else {
			percentageLoaded = Application.GetStreamProgressForLevel ("MainMenu") * 100;
			gui.text = percentageLoaded.ToString () + "%";
		}
	}

	void fill ()
	{
		if (!finished) {
			bars [count].enabled = true;
			count++;
		}
	}
}
