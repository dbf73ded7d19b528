/*
 * Clicking advances page.pagecount; the test sees the old value, so 4 wraps to 0.
 */
using UnityEngine;

public class next : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	void OnMouseDown() 
	{
        if (page.pagecount++ > 3)
        {
            page.pagecount = 0;
        }
    }

    void Update()
    {
        
    }
}
