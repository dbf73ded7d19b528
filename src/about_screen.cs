using UnityEngine;

public class about_screen : MonoBehaviour
{
	public GameObject aboutpage;
	public GameObject aboutcorner;
	public static int showabout = 0;
	// Use this for initialization
	void Start()
	{
		GetComponent<SpriteRenderer>().enabled = false;
		showabout = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
	    // While the panel shows, the corner button is hidden so it cannot be clicked through the
	    // panel.
	    if (showabout == 1) // show the about screen and a close button
        {
   		    GetComponent<SpriteRenderer>().enabled = true;
            GetComponent<SpriteRenderer>().sortingLayerName = "UI";
            // hide about button
            aboutcorner.SetActive(false);
        }
		else
		{
		    GetComponent<SpriteRenderer>().enabled = false;
            aboutcorner.SetActive(true);

        }
	}
}
