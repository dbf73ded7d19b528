using UnityEngine;

public class back_meet : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	void OnMouseDown() 
	{
		// Fades to black and then loads scene 0.
		fadeit.FadeOut(0);
	}

    void Update()
    {
        
    }
}
