/*
 * Spins myTransform about Z from the raw horizontal axis and the car controller's steering value.
 * At exactly ±1 it turns at maxTurnAngle × 1.8 degrees per second, 72 with the default 40,
 * opposite in sign to the input. Any other value snaps it back to zero.
 */
using UnityEngine;

public class steering : MonoBehaviour
{

    public float maxTurnAngle = 40;
    private const int rotAngle = 270;
    private const float ONE_UPON_ROTANGLE = 1f / rotAngle;

    public float firstAngle;
    public float myFirstAngle;
    public float previousAngle;
    public float angleSum;
    public Transform myTransform;
    public GameObject myGO;
    private bool stoppedBlinking;
    public bool RemoveSteeringControl;
    public AxisCarController steer;
    public float anglerotate;
    private Camera HUDCam;
    // Use this for initialization
    void Start()
    {

        HUDCam = GameObject.Find("HUDCam").camera;

        InvokeRepeating("CheckWheel", 0.1f, 1f / 30f);

    }

    void CheckWheel()
    {
    }

    // Update is called once per frame
    void Update()
    {

	// Adds one degree per frame per unit of raw axis; the snap in the final branch overrides this.
	myTransform.Rotate (0,0,-Input.GetAxisRaw ("Horizontal"));

        float angle = transform.eulerAngles.z;
        float desiredAngle = 0;
        if (steer.steering == 1)
        {
            angle = -maxTurnAngle;
            myTransform.Rotate(0, 0, angle * 1.8f  * Time.deltaTime);
        }
        else if (steer.steering == -1)
        {
            angle = maxTurnAngle;
            myTransform.Rotate(0, 0, angle *1.8f * Time.deltaTime);
        }
        else
        {
            angle = 0;
            myTransform.rotation = Quaternion.Euler(0, 0, angle);
        }

    }
}
