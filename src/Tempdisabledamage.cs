/*
 * Deactivates its own object 2.25 seconds after Start, if the object is still active at that
 * moment.
 */
using UnityEngine;
using System.Collections;

public class Tempdisabledamage : MonoBehaviour {
	// Use this for initialization
	void Start () {
		StartCoroutine(HideMe());
	}

	IEnumerator HideMe(){
		yield return new WaitForSeconds(2.25f);
		if(gameObject.activeSelf){
			gameObject.SetActive(false);
		}
	}
}
