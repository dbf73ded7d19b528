/*
 * A click waits one second, then fades out to level 1; each click starts its own coroutine.
 */
using UnityEngine;
using System.Collections;

public class sceneload1 : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	IEnumerator WatchBrain()
	{
		yield return new WaitForSeconds(1);
		fadeit.FadeOut(1);
	}

	void OnMouseDown ()
	{
		StartCoroutine (WatchBrain ());
	}
	
	void Update()
	{
		
	}
}
