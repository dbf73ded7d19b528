/*
 * Triggers up to three idle animation sequences at fixed times by setting the Animator bools Seq1,
 * Seq2 and Seq3. Each frame the scene time from globaltime becomes a tick count, and each sequence
 * turns on at a start tick and off at an end tick. numsequences limits how many sequences are
 * checked.
 */
using UnityEngine;

public class idleanimation : MonoBehaviour {

    Animator anim;
    public int timerspeed = 20; // amount of frames in 1 sec
    public int timer;
    public int numsequences;
    /// <summary>
    /// Each array needs at least ten entries, since the loop reads indices 0 to 9; slots of 0 match
    /// only tick 0, where the start and end tests in the same pass set the bool true then false.
    /// </summary>
    public int[] seq1start = {200, 1400, 2600, 0 ,0 ,0 ,0 ,0 ,0 ,0};
    public int[] seq1end = {400, 1600, 2800, 0 ,0 ,0 ,0 ,0 ,0 ,0};
    public int[] seq2start = {600, 1800, 3000, 0 ,0 ,0 ,0 ,0 ,0 ,0};
    public int[] seq2end = {800, 2000, 3200, 0 ,0 ,0 ,0 ,0 ,0 ,0};
    public int[] seq3start = {1000, 2200, 3400, 0 ,0 ,0 ,0 ,0 ,0 ,0};
    public int[] seq3end = {1200, 2400, 3600, 0 ,0 ,0 ,0 ,0 ,0 ,0};

    // Use this for initialization
    void Start () 
    {
        anim = GetComponent< Animator >();
		Debug.Log ("Idle");
	}
	
	void Update ()
    {

        // With timerspeed 20, a sceneTime of 10.0 s gives tick 200, starting Seq1, and 20.0 s
        // gives 400, ending it.
        timer = (int) (timerspeed * globaltime.sceneTime);
        // All ten indices are checked, and an exact match is needed, so a frame whose tick
        // number is skipped misses that start or end.
        for(int i = 0; i != 10; i++)
        {
            if (timer == seq1start[i])
            {
                Debug.Log ("Seq1start");
                anim.SetBool("Seq1", true);
            }
            if (timer == seq1end[i])
            {
                Debug.Log ("Seq1end");
                anim.SetBool("Seq1", false);
            }
            if (numsequences > 1)
            {
                if (timer == seq2start[i])
                {
                    Debug.Log ("Seq2start");
                    anim.SetBool("Seq2", true);
                }
                if (timer == seq2end[i])
                {
                    Debug.Log ("Seq2end");
                    anim.SetBool("Seq2", false);
                }
            }
            if (numsequences > 2)
            {
                if (timer == seq3start[i])
                {
                    Debug.Log ("Seq3start");
                    anim.SetBool("Seq3", true);
                }
                if (timer == seq3end[i])
                {
                    Debug.Log ("Seq3end");
                    anim.SetBool("Seq3", false);
                }
            }

        }
    }
}
