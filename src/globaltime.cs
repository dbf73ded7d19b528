using UnityEngine;

public class globaltime : MonoBehaviour {
    public static float sceneTime = 0;
	// Use this for initialization
	void Start () {
        sceneTime = 0f;
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Seconds since this scene started, shared with the idle animations.
        sceneTime = sceneTime + Time.deltaTime;
    }
}
