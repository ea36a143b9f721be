/*
 * A pickup that spins about y and bobs between its start height and one unit above, both looping
 * through iTween. When anything enters its trigger, it passes its index n to
 * TimerScript.activateTime and hides itself.
 */
using UnityEngine;

public class TimeCollider : MonoBehaviour {
	
	public int n;
	// Use this for initialization
	void Start () {
		
		iTween.RotateBy(gameObject, iTween.Hash("y", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		iTween.MoveTo(gameObject,iTween.Hash("y",gameObject.transform.position.y+1 	,"easetype",iTween.EaseType.linear ,"looptype",iTween.LoopType.pingPong));
		
	}
	
	void OnTriggerEnter(){
		TimerScript.activateTime(n);
		gameObject.SetActive(false);
		
	}
	
}
