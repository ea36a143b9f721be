/*
 * Each call to OpenSh flips the social panel between shown and hidden.
 */
using UnityEngine;

public class OpenShare : MonoBehaviour {
	
	public GameObject SocialPatch;

	void OpenSh () {
		if(SocialPatch.activeSelf){
			SocialPatch.SetActive(false);
		}
		else { 
			SocialPatch.SetActive(true);
		}

	}

}
