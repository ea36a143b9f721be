using UnityEngine;

public class busstopcntrl3 : MonoBehaviour
{

    RaycastHit hit;
    public bool parkcheck3;
    // Use this for initialization
    void Start()
    {
        // Checks every 1.5 seconds after a 5-second delay.
        InvokeRepeating("check", 5f, 1.5f);
    }

    void check()
    {
        Vector3 fwd = transform.position;

        // Casts 10 units straight down from this object.
        if (Physics.Raycast(fwd, -Vector3.up, out hit, 10f))
        {
            Debug.DrawLine(fwd, hit.point, Color.white);
            // A miss keeps the previous result.
            if (hit.collider.tag == "park")
            {
                parkcheck3 = true;
            }

            else
            {
                parkcheck3 = false;
            }

        }
    }
}
