/*
 * Shows a random two-line loading tip on the front sorting layer, drawn from a pool that shrinks
 * as cars and stars are unlocked.
 */
using UnityEngine;

public class LoadingTip : MonoBehaviour {
	public TextMesh loading2;
	string[,] tips;
	
	void Start () {
		
		tips=new string[7,2]{{"Cars   have   dynamic   capacity","find   out   which   car   suits   your   style"},{"Taxicabs   came   in   the   year   1911","to   complement   horse   wagons"},{"The   black   and   yellow   Fiat   taxis   are","an   integral   part   of   Mumbai's   heritage"},{"Taxicabs   are   referred   to   as   taxis   in","India   and   the   word   cab   is   rarely   used"},{"Mumbai   is   the   first   Indian   city","to   have   an   \"in-taxi\"   magazine"},{"If   you're   finding   a   level   tough","Try   using   a   different   cab"},{"Unlock   new   cars   by   earning","stars   in   each   level"}};
		renderer.sortingOrder=5000;
		renderer.sortingLayerName="front";
		
		loading2.renderer.sortingOrder=5000;
		loading2.renderer.sortingLayerName="front";

		// Unlocks trim tips from the end of the table: Omni removes 1, Santro removes 2, and 15
		// stars removes 1.
		int i = (PlayerPrefs.GetInt("unlockedOmni",0)>0) ? 1 : 0;
		int j = (PlayerPrefs.GetInt("unlockedSantro",0)>0) ? 2 : 0;
		int k = (PlayerPrefs.GetInt("totalStars",0)>=15) ? 1 : 0;

		int extra = 7-(i+j+k);
		
		// Random.Range with int arguments excludes the upper bound. With nothing unlocked, all 7
		// tips can appear; with Omni and 15 stars, extra is 5, so only tips 0 to 4 can appear.
		int randomNo=Random.Range(0,extra);
		
		gameObject.GetComponent<TextMesh>().text=tips[randomNo,0];
		loading2.text=tips[randomNo,1];
	}
}
