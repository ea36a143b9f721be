/*
 * Turns this object about Z to follow the current car's steering. While input lies outside ±0.1,
 * the angle accumulates at 100 degrees per second per unit of input, clamped to ±150. Otherwise it
 * resets to zero and eases back.
 */
using UnityEngine;

public class steer : MonoBehaviour
{
    public static float turnAngle;

    private Camera HUDCam;

    public AxisCarController steers;

    private bool driving = true;

    // Use this for initialization
    void Start()
    {
        HUDCam = GameObject.Find("HUDCam").camera;

        steers = CarSelection.currentcar.GetComponent<AxisCarController>();
    }

    // Update is called once per frame
    void Update()
    {

        if (steers.steering < -0.1f || steers.steering > 0.1f)
        {
            driving = true;
        }

        else
        {
            driving = false;
        }

        if (driving)
        {

            // E.g. steering 1 held for 0.5 seconds subtracts 50 degrees.
            turnAngle -= steers.steering * 100 * Time.deltaTime;
            turnAngle = Mathf.Clamp(turnAngle, -150, 150);

            transform.localEulerAngles = new Vector3(0, 0, turnAngle);

        }

        else
        {

            turnAngle = 0;
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0, 0, turnAngle), Time.deltaTime * 5);

        }
    }


}
