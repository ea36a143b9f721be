using UnityEngine;

public class dropdownlist : MonoBehaviour {

    public Transform endPoint;

	// Use this for initialization
	void Start () {
        // Each frame it moves a fraction of the remaining distance toward endPoint, and it is
        // destroyed after five seconds.
        Invoke("delet", 5);
	}
	
	// Update is called once per frame
	void Update () {
        transform.position = Vector3.Lerp(transform.position, endPoint.position, Time.deltaTime);
	}

    void delet()
    {
        Destroy(this.gameObject);
    }
}
