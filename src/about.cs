/*
 * Clicking sets the three about flags to 1, which the about scripts read each frame to show their
 * sprites.
 */
using UnityEngine;

public class about : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{

	}
	
	void OnMouseDown() 
	{
        about_screen.showabout = 1;                                           
        about_buttons.showabout = 1; 
        about_buttons_arrow.showabout = 1;
	}
    void Update()
    {
        
    }
}
