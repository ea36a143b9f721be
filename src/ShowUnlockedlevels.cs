/*
 * Slides a level panel between two pages. Start picks the page from the PlayerPrefs key
 * "nextpage", where 1 means the second page. The arrow handlers switch pages and show only the
 * arrow that leads back. Each frame, Update eases the panel's x toward -3.65 for the first page or
 * -19.3 for the second.
 */
using UnityEngine;

public class ShowUnlockedlevels : MonoBehaviour {
    public Inters_YoyoImageCache yoyoimage;

    public GameObject levelPanel;
    public GameObject leftBtn;
    public GameObject rightBtn;
    private bool nextclicked;
    private bool prevclicked;

	// Use this for initialization
	void Start () {
        // A missing key reads 0, so the first page is the default.
        if (PlayerPrefs.GetInt("nextpage") == 1)
        {
            nextclicked = true;
            prevclicked = false;
            leftBtn.active = true;
            rightBtn.active = false;                
        }
        else
        {
            nextclicked = false;
            prevclicked = true;
            leftBtn.active = false;
            rightBtn.active = true;
        }
	}
	void onNextArrow()
	{
        nextclicked = true;
        prevclicked = false;
        leftBtn.active = true;
        rightBtn.active = false;       
	}
	void onPrevArrow()
	{
        nextclicked = false;
        prevclicked = true;
        leftBtn.active = false;
        rightBtn.active = true;
	}

	// Update is called once per frame
	void Update () {
        if (prevclicked)
        {
           
            // Each frame covers 10% of the remaining gap, so the motion slows as it arrives and
            // its speed depends on frame rate. From -19.3, the first step reaches -17.735.
            levelPanel.transform.localPosition = Vector3.Lerp(levelPanel.transform.localPosition, new Vector3(-3.65f, levelPanel.transform.localPosition.y, levelPanel.transform.localPosition.z), 0.1f);
        }
        if (nextclicked)
        {
            levelPanel.transform.localPosition = Vector3.Lerp(levelPanel.transform.localPosition, new Vector3(-19.3f, levelPanel.transform.localPosition.y, levelPanel.transform.localPosition.z), 0.1f);

        }
	}
}
