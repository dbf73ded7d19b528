using UnityEngine;

public class globaltime : MonoBehaviour {
    public static float timertest = 0;
	// Use this for initialization
	void Start () {
        timertest = 0f;
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Seconds since this scene started, shared with the idle animations.
        timertest = timertest + Time.deltaTime;
    }
}
