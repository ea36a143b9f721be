/*
 * Sums the star counts stored under lvl1 to lvl20 and writes the total to this object's TextMesh,
 * padded to two digits: 7 shows "07" and 12 shows "12".
 */
using UnityEngine;

public class StarDisplay : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	  int totalstars =0;
		for (int i = 1; i<21; i++)
		{
			string levelStar = "lvl" + i.ToString();
			int val = PlayerPrefs.GetInt(levelStar);
			totalstars += val;
		}
		string tstar = "";
		if(totalstars >9){
			tstar=totalstars.ToString ();
		}
		else {
			tstar ="0"+ totalstars.ToString();
		}

		gameObject.GetComponent<TextMesh>().text =tstar;
	}
}
