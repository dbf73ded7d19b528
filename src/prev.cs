/*
 * Clicking steps page.pagecount back; the test sees the old value, so 0 wraps to 4.
 */
using UnityEngine;

public class prev : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	}
	
	void OnMouseDown() 
	{
        if (page.pagecount-- < 1)
        {
            page.pagecount = 4;
        }
    }

    void Update()
    {
        
    }
}
