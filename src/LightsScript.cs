/*
 * Each time the component is enabled it starts two coroutines. One blinks blinkList on a repeating
 * 1.6-second cycle; the other turns flickerList off once for 1.3 seconds.
 */
using UnityEngine;
using System.Collections;

public class LightsScript : MonoBehaviour {
	public GameObject[] blinkList;
	public GameObject[] flickerList;
	
	void Start(){
	}
	
	IEnumerator blink(){
		for(int i=0;i<blinkList.Length;i++)
			blinkList[i].SetActive(false);
		
		yield return new WaitForSeconds(0.8f);
		
		for(int i=0;i<blinkList.Length;i++)
			blinkList[i].SetActive(true);
		
		yield return new WaitForSeconds(0.8f);
		// Starting a fresh copy after 0.8 s off and 0.8 s on makes the blink loop indefinitely.
		StartCoroutine("blink");

	}
	
	void OnEnable(){
		StartCoroutine("blink");
		StartCoroutine("flicker");
	}
	
	IEnumerator flicker(){
		for(int i=0;i<flickerList.Length;i++)
			flickerList[i].SetActive(false);

		yield return new WaitForSeconds(1.30f);
		
		for(int i=0;i<flickerList.Length;i++)
			flickerList[i].SetActive(true);
	}
	
}
