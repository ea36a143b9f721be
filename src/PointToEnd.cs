using UnityEngine;

public class PointToEnd : MonoBehaviour {

	public Transform end;	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Local positions are compared, so both should share a parent for the aim to hold.
		Vector3 relativePos = end.localPosition - transform.localPosition;
		
		Quaternion rotation = Quaternion.LookRotation(relativePos);
		transform.rotation = rotation;
	}
}
