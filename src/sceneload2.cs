/*
 * A click waits two seconds, then fades out to level 2; each click starts its own coroutine.
 */
using UnityEngine;
using System.Collections;

public class sceneload2 : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
		
	}

	IEnumerator WaitForVO()
	{
		yield return new WaitForSeconds(2);
		fadeit.FadeOut(2);
	}

	void OnMouseDown ()
	{
		StartCoroutine(WaitForVO());
	}
	
	void Update()
	{
		
	}
}
