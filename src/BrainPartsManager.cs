/*
 * Drives the brain-parts scene: it plays the opening voice-over and background music, then each
 * frame turns a click or first touch into a voice-over request. Hits are matched by collider name.
 * Organ buttons toggle pause and resume of their clip, other buttons interrupt the AudioManager
 * queue with their own clip, and the page and colour buttons queue the clip for the chosen page.
 * The colour buttons also set page.pagecount, which the page script uses to show one of five
 * pages.
 */
using UnityEngine;
using System.Linq;


public class BrainPartsManager : MonoBehaviour
{
    public GameObject audioManagerGO;
    /// <summary>
    /// Static, so the reference cached in Start is shared by every instance and replaced by
    /// whichever Start runs last.
    /// </summary>
    public static AudioManager audioManager;

    public GameObject Page1;
    public GameObject Page2;
    public GameObject Page3;
    public GameObject Page4;
    public GameObject Page5;

    public GameObject brainBalanceMusic;

    void Start ()
    {
        audioManager = audioManagerGO.GetComponent<AudioManager>();

        // PlayVO is called directly, bypassing the queue, so this first clip plays at once; the
        // queue loop does not track it, and a later queued clip stops it through the Stop at the
        // top of PlayVO.
        audioManager.PlayVO( audioManager.BP01.GetComponent<AudioSource>() );
        brainBalanceMusic.GetComponent<AudioSource>().Play();

    }

    /// <summary>
    /// Pauses the clip when it is the one currently playing, calls Play on sourceVO when the same
    /// clip is loaded but not playing and its time is short of its length, and otherwise queues it
    /// with an interrupt so it replaces whatever is playing.
    /// </summary>
    void PauseResumeClip( AudioSource audiosource )
    {
        if (audioManager.sourceVO.isPlaying &&
            audioManager.sourceVO.clip == audiosource.clip)
        {
            audioManager.sourceVO.Pause();
        }
        else
        if ( audioManager.sourceVO.time < audioManager.sourceVO.clip.length &&
            audioManager.sourceVO.clip == audiosource.clip)
        {
            audioManager.sourceVO.Play();
        }
        else
        {
            audioManager.PlayQueuedVO( audiosource, true );
        }
    }

    void HandleBrainPartsUI()
    {
        // The mouse test and the touch test are alternatives: && binds tighter than ||, so the
        // touch count and phase are checked together.
        if ( Input.GetMouseButtonDown(0) ||
             Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began )
        {
			// The first touch's position is used when a touch exists; otherwise it is the mouse
			// position, converted to a Vector2.
			Vector2 touchPosition = Input.touchCount > 0 ? Input.GetTouch (0).position : (Vector2)Input.mousePosition;

            Ray ray = Camera.main.ScreenPointToRay( touchPosition );
            // RaycastAll returns every collider within 100 units along the ray, not just the
            // nearest, and each hit is handled in turn, so overlapping buttons can each fire.
            RaycastHit[] hitList = Physics.RaycastAll(ray, 100.0f);

            for( int i = 0; i < hitList.Length; i++)
            {
                string name = hitList[i].collider.name;
                // The click sound is keyed on a substring of the name and is separate from the
                // exact-name dispatch below, so any object with Button in its name clicks even
                // when it has no action.
                if ( name.Contains("Button")  || name.Contains("BackArrowBlue"))
                {
                    AudioManager.PlayFX("BlockClick");
                }
                if ( name == "CerebralCortexButton")
                {
                    PauseResumeClip( audioManager.BP01.GetComponent<AudioSource>() );   
                }
                else
                if ( name == "CerebellumButton")
                {
                    PauseResumeClip( audioManager.BP02.GetComponent<AudioSource>() );   
                }
                else
                if ( name == "BrainStemButton")
                {
                    PauseResumeClip( audioManager.BP03.GetComponent<AudioSource>() );   
                }
                else
                if ( name == "AmygdalaButton")
                {
                    PauseResumeClip( audioManager.BP04.GetComponent<AudioSource>() );   
                }
                else
                if ( name == "HippocampusButton")
                {
                    PauseResumeClip( audioManager.BP05.GetComponent<AudioSource>() );   
                }
                else
                if ( name == "ThinkingCapButton")
                {
                    // These buttons always interrupt and replace the current clip instead of
                    // toggling; the clip numbers follow the mapping written here, not the order of
                    // the buttons.
                    audioManager.PlayQueuedVO( audioManager.BP07.GetComponent<AudioSource>(), true );
                }
                else
                if ( name == "BrainBridgeButton")
                {
                    audioManager.PlayQueuedVO( audioManager.BP06.GetComponent<AudioSource>(), true );
                }
                else
                if ( name == "RoboBrainButton")
                {
                    audioManager.PlayQueuedVO( audioManager.BP08.GetComponent<AudioSource>(), true );
                }
                else
                if ( name == "BrainBalanceButton")
                {
                    audioManager.PlayQueuedVO( audioManager.BP09.GetComponent<AudioSource>(), true  );
                }
                else
                if ( name == "BrainTrainButton")
                {
                    audioManager.PlayQueuedVO( audioManager.BP10.GetComponent<AudioSource>(), true );
                }
                else
                if ( name == "FeelingMindfulButton")
                {
                    audioManager.PlayQueuedVO( audioManager.BP11.GetComponent<AudioSource>(), true );
                }
                else
                if ( name == "HidingHipposButton")
                {
                    audioManager.PlayQueuedVO( audioManager.BP13.GetComponent<AudioSource>(), true );
                }
                else
                if ( name == "RememberTheBrainButton")
                {
                    audioManager.PlayQueuedVO( audioManager.BP12.GetComponent<AudioSource>(), true );
                }
                else
                if ( name == "FeaturingCortex" )
                {
                    audioManager.PlayQueuedVO( audioManager.BP19.GetComponent<AudioSource>(), true  );
                }
                else
                if ( name == "FeaturingCerebellum" )
                {
                    audioManager.PlayQueuedVO( audioManager.BP20.GetComponent<AudioSource>(), true );
                }
                else
                if ( name == "FeaturingBrainStem" )
                {
                    audioManager.PlayQueuedVO( audioManager.BP21.GetComponent<AudioSource>(), true  );
                }
                else
                if ( name == "FeaturingAmygdala" )
                {
                    audioManager.PlayQueuedVO( audioManager.BP22.GetComponent<AudioSource>(), true  );
                }
                else
                if ( name == "FeaturingHippocampus" )
                {
                    audioManager.PlayQueuedVO( audioManager.BP23.GetComponent<AudioSource>(), true  );
                }
                else
                if ( name == "NextPage" || name == "PreviousPage" )
                {
                    // The next and previous names lack the Button substring, so the click is
                    // played here; the clip then chosen is the one for whichever Page object is
                    // active at this moment.
                    audioManager.sourceVO.Stop();
                     AudioManager.PlayFX("BlockClick");
                    if ( Page1.activeSelf == true )
                    {
                        audioManager.PlayQueuedVO( audioManager.BP01.GetComponent<AudioSource>(), true  );
                    }
                    else
                    if ( Page2.activeSelf == true )
                    {
                        audioManager.PlayQueuedVO( audioManager.BP02.GetComponent<AudioSource>(), true  );
                    }
                    else
                    if ( Page3.activeSelf == true )
                    {
                        audioManager.PlayQueuedVO( audioManager.BP03.GetComponent<AudioSource>(), true  );
                    }
                    else
                    if ( Page4.activeSelf == true )
                    {
                        audioManager.PlayQueuedVO( audioManager.BP04.GetComponent<AudioSource>(), true  );
                    }
                    else
                    if ( Page5.activeSelf == true )
                    {
                        audioManager.PlayQueuedVO( audioManager.BP05.GetComponent<AudioSource>(), true  );
                    }

                }
                else
                if ( name == "ButtonBlue" )
                {
                    // Setting page.pagecount here selects the page, with 0 to 4 standing for the
                    // first to fifth page, matching clips BP01 to BP05.
                    page.pagecount = 0;
                    audioManager.PlayQueuedVO( audioManager.BP01.GetComponent<AudioSource>(), true  );
                }
                else
                if ( name == "ButtonYellow" )
                {
                    page.pagecount = 1;
                    audioManager.PlayQueuedVO( audioManager.BP02.GetComponent<AudioSource>(), true  );
                }
                else
                if ( name == "ButtonGreen" )
                {
                    page.pagecount = 2;
                    audioManager.PlayQueuedVO( audioManager.BP03.GetComponent<AudioSource>(), true  );
                }
                else
                if ( name == "ButtonRed" )
                {
                    page.pagecount = 3;
                    audioManager.PlayQueuedVO( audioManager.BP04.GetComponent<AudioSource>(), true  );
                }
                else
                if ( name == "ButtonPurple" )
                {
                    page.pagecount = 4;
                    audioManager.PlayQueuedVO( audioManager.BP05.GetComponent<AudioSource>(), true  );
                }

            }           
        }
    }
		
    void Update ()
    {
        HandleBrainPartsUI();
    }
}
