/*
 * Draws a full-screen black texture whose alpha is driven by a shared countdown. FadeIn and
 * FadeOut restart the timer at staticFadeTime, Update counts it down to 0, and OnGUI turns it into
 * alpha, loading leveltodo when a fade-out finishes.
 */
using UnityEngine;

public class fadeit : MonoBehaviour
{
    public Texture2D blackScreen;
    /// <summary>
    /// staticFadeTime is a static copy so the static FadeIn and FadeOut can reach the inspector value.
    /// </summary>
    public float fadeTime = 0.1f;
    public static float staticFadeTime;
    public static bool fadeIn = true;
    private static float timer;
    public static int leveltodo;
    public static int showabout;
	private Color color = Color.black;

	void  Start (){
	    staticFadeTime = fadeTime;
        showabout = 0;
	}
	 
	public static void FadeIn (){
		timer = staticFadeTime;
		fadeIn = true;
		 
	}
	 
	public static void FadeOut (int level){
		timer = staticFadeTime;
		fadeIn = false; 
        leveltodo = level;
	}
	 
	void  OnGUI (){	
		if (fadeIn)
			color.a = timer / staticFadeTime;
		 else 
		{
			// Fade-out alpha rises as the timer falls: with fadeTime 0.1, after 0.05 s the timer
			// is 0.05 and alpha is 1 - 0.5 = 0.5.
			color.a = 1 - (timer / staticFadeTime);
			if (timer <= 0)
			{
				FadeIn();
				Application.LoadLevel(leveltodo);
			}
		}
		GUI.color = color;
		GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.height), blackScreen);
		 
	}
	 
	void  DoFadeTimer (){
		timer -= Time.deltaTime;
		if (timer <= 0) timer = 0;
	}

    void Update()
    {
        
        DoFadeTimer();
    }
}
