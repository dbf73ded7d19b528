/*
 * Returns to level 0 after 227 seconds with no fade, or sooner through a fade-out when this object
 * is clicked.
 */
using UnityEngine;
using System.Collections;

public class sceneload0 : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{

		StartCoroutine(SceneEnd());	
	}

	IEnumerator SceneEnd()
	{
		yield return new WaitForSeconds(227);
		Application.LoadLevel(0);
	}

	void OnMouseDown ()
	{
		fadeit.FadeOut(0);
	}

	void Update()
	{

	}
}
