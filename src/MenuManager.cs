/*
 * Runs the menu scene: a three-second splash on first launch followed by the welcome voice-over,
 * and click or touch handling that plays a click and queues a voice-over for each named menu
 * button. The AboutCorner2 hit also raises the three about flags, which the about scripts read
 * each frame to show the about panel.
 */
using UnityEngine;
using System.Collections;

public class MenuManager : MonoBehaviour
{
    public GameObject audioManagerGO;
    public static AudioManager audioManager;
    public GameObject splashscreen;
    public GameObject aboutpage;
    public GameObject aboutcorner;
    // Use this for initialization
    void Start ()
    {
        audioManager = audioManagerGO.GetComponent<AudioManager>();
        splashscreen.SetActive(false);
        // Time.time counts from the start of the application, not the scene, so the splash shows
        // only when this scene loads within the first three seconds; returning to the menu later
        // skips it.
        if ( Time.time < 3 )
        {
            StartCoroutine(SplashScreen());
        }
    }

    IEnumerator SplashScreen()
    {
        splashscreen.SetActive(true);
        yield return new WaitForSeconds(3);
        splashscreen.SetActive(false);
        // Queued with interrupt so it takes the place of anything still queued.
        audioManager.PlayQueuedVO( audioManager.BP18.GetComponent<AudioSource>(), true );

    }

    void HandleMenuUI()
    {
        if ( Input.GetMouseButtonDown(0) ||
            Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began )
        {
			Vector2 touchPosition = Input.touchCount > 0 ? Input.GetTouch (0).position : (Vector2)Input.mousePosition;

			Ray ray = Camera.main.ScreenPointToRay( touchPosition );
            RaycastHit[] hitList = Physics.RaycastAll(ray, 100.0f);

            for( int i = 0; i < hitList.Length; i++)
            {
                string name = hitList[i].collider.name;
                // AboutCorner2 gets the click sound too, since its name lacks the Button
                // substring.
                if ( name.Contains("Button") || name.Contains("AboutCorner2") || name.Contains("BackArrowBlue"))
                {
                    AudioManager.PlayFX("BlockClick");
                }
                if ( name == "PlayMusicVideoButton" )
                {
                    audioManager.PlayQueuedVO( audioManager.BP15.GetComponent<AudioSource>(), true );
                }
                else
                if ( name == "ReadTheProgramButton" )
                {
                    audioManager.PlayQueuedVO( audioManager.BP16.GetComponent<AudioSource>(), true );
                }
                else
                if ( name == "AboutCorner2" )
                {
                    audioManager.PlayQueuedVO( audioManager.BP17.GetComponent<AudioSource>(), true );
                    about_screen.showabout = 1;                                            
                    about_buttons.showabout = 1; 
                    about_buttons_arrow.showabout = 1;
                }
                else
                if ( name == "VoiceButton" )
                {
                    audioManager.PlayQueuedVO( audioManager.BP18.GetComponent<AudioSource>(), true );
                }
            }
        }
    }

    void Update ()
    {
        HandleMenuUI();
    }
}
