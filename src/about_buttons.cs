/*
 * Shows a close button while showabout is 1, drawn on the UI layer at order 1, below the arrow's
 * order 2. Clicking clears all three about flags, and Start resets the flag so each scene load
 * begins hidden.
 */
using UnityEngine;

public class about_buttons : MonoBehaviour
{
    public static int showabout = 0;
    void Start()
    {
        GetComponent<SpriteRenderer>().enabled = false;
        showabout = 0;
    }

    void OnMouseDown()
    {
        GetComponent<SpriteRenderer>().enabled = false;
        about_screen.showabout = 0;
        about_buttons_arrow.showabout = 0; 
        showabout = 0;
    }
    void Update()
    {
        if (showabout == 1) // show the about screen and a close button
        {
            GetComponent<SpriteRenderer>().enabled = true;
            GetComponent<SpriteRenderer>().sortingOrder = 1;
            GetComponent<SpriteRenderer>().sortingLayerName = "UI";
        }
        else
        {
            GetComponent<SpriteRenderer>().enabled = false;
        }
    }
}
