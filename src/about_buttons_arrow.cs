using UnityEngine;

public class about_buttons_arrow : MonoBehaviour {
    public static int showabout = 0;
    void Start () 
	{
        // The sprite starts hidden and the flag is reset so a reload does not leave the arrow
        // showing.
        GetComponent<SpriteRenderer>().enabled = false;
        showabout = 0;
	}
	
	void OnMouseDown() 
	{
        
        // Closing clears every about flag, so the panel, the close button and this arrow all hide.
        GetComponent<SpriteRenderer>().enabled = false;
        about_screen.showabout = 0;
        about_buttons.showabout = 0;
        showabout = 0;
	}
    void Update()
    {
        if (showabout == 1) // show the about screen and a close button
        {
            GetComponent<SpriteRenderer>().enabled = true;
            // Sort order 2 draws the arrow above the close button, which uses order 1 on the same
            // layer.
            GetComponent<SpriteRenderer>().sortingOrder = 2;
            GetComponent<SpriteRenderer>().sortingLayerName = "UI";
            
        }
        else
        {
            GetComponent<SpriteRenderer>().enabled = false;
        }
    }
}
