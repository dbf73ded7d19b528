/*
 * Shows exactly one of five page objects, chosen by the static pagecount that other scripts
 * change. Start finds the objects by name and shows the first. Update hides all five every frame
 * and then shows the one for pagecount 0 to 4, so any other value leaves all of them hidden.
 */
using UnityEngine;

public class page : MonoBehaviour {
    public static int pagecount;
    public static GameObject page1;
    public static GameObject page2;
    public static GameObject page3;
    public static GameObject page4;
    public static GameObject page5;

	// Use this for initialization
	void Start () 
	{
        pagecount = 0;
        // GameObject.Find returns only active objects, so all five pages must be active when this
        // Start runs.
        page1 = GameObject.Find("Page1");
        page1.SetActive(true);
        page2 = GameObject.Find("Page2");
        page2.SetActive(false);
        page3 = GameObject.Find("Page3");
        page3.SetActive(false);
        page4 = GameObject.Find("Page4");
        page4.SetActive(false);
        page5 = GameObject.Find("Page5");
        page5.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () 
	{
        page1.SetActive(false);
        page2.SetActive(false);
        page3.SetActive(false);
        page4.SetActive(false);
        page5.SetActive(false);

        if (pagecount == 0)
        {
            page1.SetActive(true);
        }
        if (pagecount == 1)
        {
            page2.SetActive(true);
        }
        if (pagecount == 2)
        {
            page3.SetActive(true);
        }
        if (pagecount == 3)
        {
            page4.SetActive(true);
        }
        if (pagecount == 4)
        {
            page5.SetActive(true);
        }
    }
}
